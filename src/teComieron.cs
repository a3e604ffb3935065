/// <summary>
/// Runs the lost screen. Start frees the cursor, and once the attached AudioSource stops, OnGUI
/// shows the eaten message and a Try again button that loads scene 0.
/// </summary>
[System.Serializable]
public class teComieron : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioSource audioSource;
    public bool mostrarTextoPerdiste;
    public UnityEngine.GUIStyle estilo;
    public teComieron() {}
    public virtual void Start() {
        audioSource = (UnityEngine.AudioSource)gameObject.GetComponent(typeof(UnityEngine.AudioSource));
        UnityEngine.Screen.lockCursor = false;
    }
    public virtual void Update() {
        // Nothing here clears the flag, so once the audio has stopped the message stays up.
        if (!audioSource.isPlaying) mostrarTextoPerdiste = true;
    }
    public virtual void OnGUI() {
        if (mostrarTextoPerdiste) {
            UnityEngine.GUI.Label(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 50), (float)(UnityEngine.Screen.height / 2 - 150), (float)200, (float)200), "IN CASE YOU DIDN\'T NOTICE\nYOU WERE EATEN\n...\nAND YOU WERE TASTY.", estilo);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2), (float)(UnityEngine.Screen.height / 2 + 70), (float)100, (float)50), "Try again")) UnityEngine.Application.LoadLevel(0);
        }
    }
    public virtual void Main() {}
}
