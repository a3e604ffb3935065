/// <summary>
/// Shows texto in the attached GUIText, in colorTexto, while mostrarTexto is set. Once timer counts
/// past zero it clears the text and resets timer to timerInicial for the next message. teleScript
/// fills these fields to show its lines.
/// </summary>
[System.Serializable]
public class showText : UnityEngine.MonoBehaviour {
    public bool mostrarTexto;
    public string texto;
    public int timerInicial;
    public float timer;
    public UnityEngine.Color colorTexto;
    public showText() {
        timerInicial = 5;
        timer = timerInicial;
        colorTexto = UnityEngine.Color.white;
    }
    public virtual void Update() {
        if (mostrarTexto) {
            gameObject.GetComponent<UnityEngine.GUIText>().text = texto;
            gameObject.GetComponent<UnityEngine.GUIText>().color = colorTexto;
            if (!(timer <= 0)) timer -= UnityEngine.Time.deltaTime;else {
                timer = timerInicial;
                mostrarTexto = false;
                texto = string.Empty;
                gameObject.GetComponent<UnityEngine.GUIText>().text = texto;
            }
        }
    }
    public virtual void Main() {}
}
