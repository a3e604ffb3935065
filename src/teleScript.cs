/// <summary>
/// Shows a random line from frasesTele through the showText tagged GUITexto when the left mouse
/// button is released inside this object's trigger. OnTriggerEnter and OnTriggerExit keep tele in
/// step with a Player-tagged collider being inside.
/// </summary>
[System.Serializable]
public class teleScript : UnityEngine.MonoBehaviour {
    public showText scriptGUITexto;
    public bool tele;
    public UnityScript.Lang.Array frasesTele;
    public teleScript() => frasesTele = new string[]{"Simpsons time!", "Not the best time to watch a horror movie."};
    public virtual void Start() => scriptGUITexto = (showText)UnityEngine.GameObject.FindGameObjectWithTag("GUITexto").GetComponent(typeof(showText));
    public virtual void Update() {
        if (tele && UnityEngine.Input.GetMouseButtonUp(0)) {
            scriptGUITexto.mostrarTexto = true;
            scriptGUITexto.texto = (string)frasesTele[UnityEngine.Random.Range(0, frasesTele.length)];
            // Resetting timer gives the new line the full display time even if an earlier one is
            // still showing.
            scriptGUITexto.timer = scriptGUITexto.timerInicial;
            scriptGUITexto.colorTexto = UnityEngine.Color.white;
        }
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.tag == "Player") tele = true;
    }
    public virtual void OnTriggerExit(UnityEngine.Collider other) {
        if (other.tag == "Player") tele = false;
    }
    public virtual void Main() {}
}
