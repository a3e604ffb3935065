/// <summary>
/// Sets up a round at random spawn points and runs the bomb countdown. Start fills spotsArray from
/// spots, then places the bomb, keta, llave and cantidadFantasmas copies of fantasma. Each
/// placement takes a random remaining spot and removes it, so it is not picked again. Update counts
/// the clock down, shows it while the bomb exists, and loads scene 2 when time runs out with
/// tengoBomba at 0. Escape loads scene 0.
/// </summary>
[System.Serializable]
public class spotsManager : UnityEngine.MonoBehaviour {
    public int cantidadFantasmas;
    public UnityEngine.GameObject fantasma;
    public UnityEngine.GameObject keta;
    public UnityEngine.GameObject llave;
    public UnityEngine.GameObject bomba;
    public UnityEngine.GameObject[] spots;
    public UnityScript.Lang.Array spotsArray;
    public UnityScript.Lang.Array fantasmasEnPantalla;
    public propiedadesEnemy scriptEnemy;
    public float velocidadEnemigo;
    private int minutos;
    private float seconds;
    private string stringSeconds;
    private UnityEngine.TextMesh textoBomba;
    public UnityEngine.GameObject instanciaBomba;
    private int posicionKeta;
    private int posicionLlave;
    private int posicionBomba;
    public multipleRaycast scriptPrincipal;
    public spotsManager() {
        cantidadFantasmas = 1;
        spotsArray = new UnityScript.Lang.Array();
        fantasmasEnPantalla = new UnityScript.Lang.Array();
        velocidadEnemigo = 0.3f;
        minutos = 6;
        seconds = 60;
        // llenarArray leaves out spot indices equal to any of these three; with all three at 50,
        // only spots[50] is skipped, if it exists.
        posicionKeta = 50;
        posicionLlave = 50;
        posicionBomba = 50;
    }
    /// <summary>
    /// llenarArray must run before the placements that draw from spotsArray. Each draw needs a spot
    /// left, so spots needs at least three plus cantidadFantasmas entries.
    /// </summary>
    public virtual void Start() {
        scriptPrincipal = (multipleRaycast)UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(multipleRaycast));
        llenarArray();
        agregarBomba();
        agregarKeta();
        agregarLlave();
        spawnMonsters(cantidadFantasmas);
        textoBomba = (UnityEngine.TextMesh)UnityEngine.GameObject.FindGameObjectWithTag("textoTimer").GetComponent(typeof(UnityEngine.TextMesh));
    }
    public virtual void Update() {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) UnityEngine.Application.LoadLevel(0);
        // When seconds falls below 0 while minutes remain, seconds resets to 60 and minutos drops
        // by one; at minutos 0, seconds keeps falling. From 6 and 60 the clock runs about 420
        // seconds.
        if (!(seconds < 0)) seconds -= UnityEngine.Time.deltaTime;else if (minutos > 0) {
            seconds = 60;
            minutos--;
        }
        // Keeps the first two characters, so 59.87 becomes "59". Below 10 it pads instead, so 7.3
        // becomes "07", and below 0 it shows "00".
        if (!(seconds < 10)) stringSeconds = seconds.ToString().Substring(0, 2);else stringSeconds = "0" + System.Math.Max(seconds, 0).ToString().Substring(0, 1);
        if (instanciaBomba != null) textoBomba.text = minutos.ToString() + ":" + stringSeconds;
        // All three must hold: no bomb held, minutos at 0 and seconds at or below 0, so this fires
        // once the final minute runs out.
        if (scriptPrincipal.tengoBomba == 0 && minutos == 0 && !(seconds > 0)) UnityEngine.Application.LoadLevel(2);
    }
    /// <summary>
    /// Each call raises the speed for new copies by 0.75 and spawns five more; copies already
    /// placed keep their smoothTime. Five free spots must remain.
    /// </summary>
    public virtual void agregarMasFantasmas() {
        velocidadEnemigo += 0.75f;
        cantidadFantasmas = 5;
        spawnMonsters(cantidadFantasmas);
    }
    /// <summary>
    /// Walks backward so RemoveAt never shifts an entry not yet visited; spotsArray is left as it
    /// is.
    /// </summary>
    public virtual void eliminarExistentes() {
        for (int indice = fantasmasEnPantalla.length - 1; indice >= 0; indice--) {
            UnityEngine.Object.Destroy((UnityEngine.Object)fantasmasEnPantalla[indice]);
            ((System.Collections.CollectionBase)fantasmasEnPantalla).RemoveAt(indice);
        }
    }
    public virtual void llenarArray() {
        spotsArray.clear();
        for (int indice = 0; indice < spots.Length; indice++) if (indice != posicionLlave && indice != posicionKeta && indice != posicionBomba) spotsArray.Add(spots[indice]);
    }
    public virtual void spawnMonsters(int cantidadFantasmas) {
        for (int contador = 0; contador < cantidadFantasmas; contador++) {
            int indiceSpot = UnityEngine.Random.Range(0, spotsArray.length);
            UnityEngine.GameObject spot = (UnityEngine.GameObject)spotsArray[indiceSpot];
            UnityEngine.GameObject nuevoFantasma = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(fantasma, spot.transform.position, UnityEngine.Quaternion.identity);
            this.scriptEnemy = (propiedadesEnemy)nuevoFantasma.GetComponent("propiedadesEnemy");
            this.scriptEnemy.smoothTime = velocidadEnemigo;
            fantasmasEnPantalla.Add(nuevoFantasma);
            ((System.Collections.CollectionBase)spotsArray).RemoveAt(indiceSpot);
        }
    }
    public virtual void agregarKeta() {
        int indiceSpot = UnityEngine.Random.Range(0, spotsArray.length);
        UnityEngine.GameObject spot = (UnityEngine.GameObject)spotsArray[indiceSpot];
        UnityEngine.Object.Instantiate<UnityEngine.GameObject>(keta, spot.transform.position, UnityEngine.Quaternion.identity);
        ((System.Collections.CollectionBase)spotsArray).RemoveAt(indiceSpot);
        posicionKeta = indiceSpot;
    }
    public virtual void agregarLlave() {
        int indiceSpot = UnityEngine.Random.Range(0, spotsArray.length);
        UnityEngine.GameObject spot = (UnityEngine.GameObject)spotsArray[indiceSpot];
        UnityEngine.Object.Instantiate<UnityEngine.GameObject>(llave, spot.transform.position, UnityEngine.Quaternion.identity);
        ((System.Collections.CollectionBase)spotsArray).RemoveAt(indiceSpot);
        posicionLlave = indiceSpot;
    }
    public virtual void agregarBomba() {
        int indiceSpot = UnityEngine.Random.Range(0, spotsArray.length);
        UnityEngine.GameObject spot = (UnityEngine.GameObject)spotsArray[indiceSpot];
        instanciaBomba = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(bomba, spot.transform.position, UnityEngine.Quaternion.identity);
        ((System.Collections.CollectionBase)spotsArray).RemoveAt(indiceSpot);
        posicionBomba = indiceSpot;
    }
    public virtual void OnGUI() {
        // Unity's bool test on an Object is false once the bomb instance is destroyed, hiding this
        // label.
        if (instanciaBomba) UnityEngine.GUI.Label(new UnityEngine.Rect((float)10, (float)10, (float)100, (float)40), "BOMB TIMER: " + minutos.ToString() + ":" + stringSeconds);
    }
    public virtual void Main() {}
}
