/// <summary>
/// Draws the win screen with the times stored in PlayerPrefs under totalTime and bestString, plus a
/// Try again button that loads scene 0; Start frees the cursor.
/// </summary>
[System.Serializable]
public class winscript : UnityEngine.MonoBehaviour {
    public UnityEngine.GUIStyle estilo;
    public winscript() {}
    public virtual void Start() => UnityEngine.Screen.lockCursor = false;
    public virtual void OnGUI() {
        UnityEngine.GUI.Label(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 125), (float)(UnityEngine.Screen.height / 2 - 150), (float)200, (float)200), "YOU ESCAPED!", estilo);
        // Both times are read from PlayerPrefs on every OnGUI call, so the screen shows whatever
        // is stored when it draws.
        UnityEngine.GUI.Label(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 125), (float)(UnityEngine.Screen.height / 2), (float)200, (float)200), "Your Time: " + UnityEngine.PlayerPrefs.GetString("totalTime") + "\nBest Time: " + UnityEngine.PlayerPrefs.GetString("bestString"), estilo);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2), (float)(UnityEngine.Screen.height / 2 + 90), (float)100, (float)50), "Try again")) UnityEngine.Application.LoadLevel(0);
    }
    public virtual void Main() {}
}
