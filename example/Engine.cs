// Does the engine's part: builds the levels in code, runs the frames and plays the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Engine {
    /// <summary>
    /// Objects already sent Start, cleared on each level load so the rebuilt scene's objects are
    /// started afresh.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Colliders that overlapped the player's on the last frame; comparing against this set is what
    /// makes enter and exit fire once per change rather than every frame.
    /// </summary>
    static readonly HashSet<Collider> touching = new HashSet<Collider>();

    /// <summary>
    /// Builds level 0 and runs one frame, so every Start and the first Update have happened before
    /// the first screen is returned.
    /// </summary>
    public static string Begin() {
        Load(0);
        Frame();
        return Show();
    }

    /// <summary>
    /// Queues every live object and destroys them at once, so the old level's objects compare equal
    /// to null before the new one is built; levels other than 0, 1 and 3 build nothing, so level 2
    /// shows only its number.
    /// </summary>
    public static void Load(int level) {
        Object.destroyQueue.AddRange(GameObject.scene);
        DestroyQueued();
        started.Clear();
        touching.Clear();
        Application.loadedLevel = level;
        // Cleared so the request that led here is not served again at the end of the next frame.
        Application.levelToLoad = -1;
        Time.timeSinceLevelLoad = 0;
        if (level == 0) House();
        if (level == 1) new GameObject("Win").AddComponent<winscript>();
        if (level == 3) {
            GameObject loss = new GameObject("Loss");
            loss.AddComponent<teComieron>();
            AudioSource sound = loss.AddComponent<AudioSource>();
            // A 3-second clip; the tests expect the loss text to be absent at 2.9 seconds and
            // present by 3.1.
            sound.clip = Clip(3);
            sound.Play();
        }
    }

    static void House() {
        GameObject player = Make("Player", "Player", new Vector3(0, 0, 0));
        player.transform.forward = new Vector3(0, 0, -1);
        player.AddComponent<multipleRaycast>();
        player.AddComponent<AudioSource>().clip = Clip(2);
        player.AddComponent<Collider>();
        GameObject texto = Make("GUITexto", "GUITexto", new Vector3(0, 0, 0));
        texto.AddComponent<GUIText>();
        texto.AddComponent<showText>();
        Make("textoTimer", "textoTimer", new Vector3(0, 0, 0)).AddComponent<TextMesh>();
        Make("Light", "Light", new Vector3(0, 0, 0)).AddComponent<Light>();
        spotsManager manager = Make("SpotsManager", "Untagged", new Vector3(0, 0, 0)).AddComponent<spotsManager>();
        // Twenty spots along x from 0 to 190, at height 2.05 and z 20, e.g. Spot3 at (30, 2.05,
        // 20); they carry no Collider, so rays and triggers pass them by.
        manager.spots = Enumerable.Range(0, 20).Select(i => Make("Spot" + i, "Untagged", new Vector3(10 * i, 2.05f, 20))).ToArray();
        GameObject libro = Make("Libro", "Libro", new Vector3(-10, 0, 10));
        libro.AddComponent<objetosScript>();
        libro.AddComponent<Collider>();
        GameObject tele = Make("Tele", "Untagged", new Vector3(10, 0, 10));
        tele.AddComponent<teleScript>();
        tele.AddComponent<Collider>();

        // Prefabs are held by the manager only; being outside the scene they get no Start, Update
        // or trigger messages, and are seen only through the copies Instantiate makes.
        manager.fantasma = Prefab("Fantasma", "Untagged");
        propiedadesEnemy enemy = manager.fantasma.AddComponent<propiedadesEnemy>();
        enemy.intense1 = Clip(4);
        enemy.intense2 = Clip(5);
        manager.fantasma.AddComponent<AudioSource>();
        manager.fantasma.AddComponent<Collider>();
        manager.keta = Prefab("Keta", "Untagged");
        manager.keta.AddComponent<SiguePerso>();
        manager.keta.AddComponent<Collider>();
        manager.llave = Prefab("Llave", "Llave");
        manager.llave.AddComponent<objetosScript>();
        manager.llave.AddComponent<Collider>();
        manager.bomba = Prefab("Bomba", "Bomba");
        manager.bomba.AddComponent<objetosScript>().audioClip = Clip(1);
        manager.bomba.AddComponent<Collider>();
    }

    static GameObject Make(string name, string tag, Vector3 position) {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// Made like any object and then removed from the scene list, so Find never returns it and a
    /// level load never marks it destroyed.
    /// </summary>
    static GameObject Prefab(string name, string tag) {
        GameObject prefab = Make(name, tag, new Vector3(0, 0, 0));
        GameObject.scene.Remove(prefab);
        return prefab;
    }

    // Art and sound are blank: a clip is only its length.
    static AudioClip Clip(float seconds) => new AudioClip { length = seconds };

    /// <summary>
    /// One frame runs in this order: Start, Update, LateUpdate, OnGUI, triggers, clock, deferred
    /// destroys, then any requested level; drawn is emptied first so Show sees only this frame's
    /// OnGUI output.
    /// </summary>
    public static void Frame() {
        GUI.drawn.Clear();
        // Repeats until no active object is unstarted, so objects created or activated by a Start
        // are started in the same frame, before any Update; inactive objects wait until activated.
        for (List<GameObject> fresh; (fresh = GameObject.scene.Where(found => found.activeSelf && !started.Contains(found)).ToList()).Count > 0;)
            foreach (GameObject found in fresh) {
                started.Add(found);
                found.SendMessage("Start");
            }
        // A snapshot, so objects instantiated during Update get their first messages next frame;
        // every object sees Update before any sees LateUpdate, and destroyed ones still get all
        // three because Destroy only queues.
        List<GameObject> live = GameObject.scene.ToList();
        foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
            foreach (GameObject found in live) if (found.activeSelf) found.SendMessage(message);
        Triggers();
        // The clock moves after the scripts ran, so during a level's first frame
        // timeSinceLevelLoad reads 0; sixty frames add one second.
        Time.time += Time.deltaTime;
        Time.timeSinceLevelLoad += Time.deltaTime;
        DestroyQueued();
        // The new level is built after the destroys; its objects get Start on the next Frame call.
        if (Application.levelToLoad >= 0) Load(Application.levelToLoad);
    }

    // The player's sphere against every other collider's: centres under 2 apart overlap.
    static void Triggers() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // With no active Player no message is sent and touching keeps its entries until the next
        // load.
        if (!player) return;
        Collider own = player.GetComponent<Collider>();
        foreach (GameObject found in GameObject.scene.Where(found => found.activeSelf && found != player).ToList()) {
            Collider other = found.GetComponent<Collider>();
            if (other == null) continue;
            bool overlap = (found.transform.position - player.transform.position).magnitude < 2;
            // Only a change since the last frame sends a message: an object 1.5 apart that was 2.5
            // apart sends one OnTriggerEnter, and staying at 1.5 sends nothing; one that turns
            // inactive while overlapping gets no OnTriggerExit.
            if (overlap == touching.Contains(other)) continue;
            if (overlap) touching.Add(other); else touching.Remove(other);
            string message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
            // Both sides are told, each receiving the other's Collider.
            found.SendMessage(message, own);
            player.SendMessage(message, other);
        }
    }

    /// <summary>
    /// Marks each queued object destroyed; a GameObject also leaves the scene and marks its
    /// components, while a Component queued alone is only marked and stays in its object's
    /// component list.
    /// </summary>
    static void DestroyQueued() {
        foreach (Object queued in Object.destroyQueue) {
            queued.destroyed = true;
            if (!(queued is GameObject gone)) continue;
            GameObject.scene.Remove(gone);
            foreach (Component component in gone.components) component.destroyed = true;
        }
        Object.destroyQueue.Clear();
    }

    /// <summary>
    /// Queries and rejected commands return at once without running a frame; wait runs its frames,
    /// and every other accepted command sets its input, runs two frames and clears the input
    /// between them.
    /// </summary>
    public static string Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        List<GameObject> named = words.Length > 1 ? Named(words[1]) : new List<GameObject>();
        switch (words.FirstOrDefault()) {
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Whole frames at sixty a second, rounded: wait 4.9 runs 294 frames, wait 0.1 runs
                // 6, and a negative value runs none.
                for (int frame = 0; frame < Math.Round(seconds * 60); frame++) Frame();
                return Show();
            case "click" when words.Length == 1:
                Input.mouseButtonUp = true;
                break;
            // Digits become Alpha1 to Alpha5 and only the lower-case word escape becomes Escape;
            // anything else fails to parse and ends as unknown command.
            case "key" when Enum.TryParse(rest == "escape" ? "Escape" : "Alpha" + rest, out KeyCode key):
                Input.keyDown = key;
                break;
            case "button" when words.Length > 1:
                GUI.clicked = rest;
                break;
            case "move" when Point(words, out Vector3 point) && player:
                player.transform.position = point;
                break;
            // Tried before the name case, so look 0 0 -1 takes this branch and look Fantasma falls
            // through to the next one.
            case "look" when Point(words, out Vector3 direction) && player:
                player.transform.forward = direction.normalized;
                break;
            case "look" when words.Length == 2 && named.Count > 0 && player:
                player.transform.forward = (named[0].transform.position - player.transform.position).normalized;
                break;
            case "where" when words.Length == 2 && named.Count > 0:
                // One line per match with coordinates to at most two decimals, e.g. Spot3 30 2.05
                // 20.
                return string.Concat(named.Select(found => string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##}\n", found.name, found.transform.position.x, found.transform.position.y, found.transform.position.z)));
            case "send" when words.Length == 3 && named.Count > 0:
                named[0].SendMessage(words[2]);
                break;
            // Reached only when the name matched nothing; a command with a wrong word count, such
            // as send with two words, still ends as unknown command.
            case "look" or "where" or "send" when words.Length > 1 && named.Count == 0:
                return "no live object named " + words[1] + "\n";
            default:
                return "unknown command: " + line + "\n";
        }
        // The input holds for exactly one frame, so a script sees a click, key or button once.
        Frame();
        Input.mouseButtonUp = false;
        Input.keyDown = KeyCode.None;
        GUI.clicked = null;
        // One more frame draws what the command changed: a script reads another's values on the next frame.
        Frame();
        return Show();
    }

    /// <summary>
    /// Matches by name prefix or exact tag, so Keta finds Keta(Clone) and Fantasma finds every
    /// ghost copy.
    /// </summary>
    static List<GameObject> Named(string name) => GameObject.scene.Where(found => found.name.StartsWith(name) || found.tag == name).ToList();

    static bool Point(string[] words, out Vector3 point) {
        // Every word after the command is parsed; a word that is not a number becomes NaN, so the
        // check below fails, and a count other than three also fails with a zero vector.
        float[] numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
        point = numbers.Length == 3 ? new Vector3(numbers[0], numbers[1], numbers[2]) : new Vector3();
        return numbers.Length == 3 && !numbers.Any(float.IsNaN);
    }

    // The screen: the level, the GUIText with its colour, the TextMesh, and what OnGUI drew last frame.
    public static string Show() {
        List<string> lines = new List<string> { "level " + Application.loadedLevel };
        foreach (GameObject found in GameObject.scene) {
            GUIText text = found.GetComponent<GUIText>();
            // Only non-empty GUIText lines print; an exact magenta match prints as magenta and any
            // other colour prints as white.
            if (text != null && !string.IsNullOrEmpty(text.text)) lines.Add(found.name + ": " + text.text + (text.color.Equals(Color.magenta) ? " (magenta)" : " (white)"));
            TextMesh mesh = found.GetComponent<TextMesh>();
            if (mesh != null) lines.Add(found.name + ": " + mesh.text);
        }
        lines.AddRange(GUI.drawn);
        return string.Join("\n", lines) + "\n";
    }
}
