/// <summary>
/// The player. Three rays ahead wake the ghosts they hit and find Keta; the objects taken are
/// counted here, and the third one ends the round on the win screen with its time.
/// </summary>
[System.Serializable]
public class multipleRaycast : UnityEngine.MonoBehaviour {
    public int tengoLlave;
    public int tengoLibro;
    public int tengoBomba;
    public int tengoKeta;
    public float distancia;
    private UnityScript.Lang.Array enemigosDetectados;
    public multipleRaycast() {
        distancia = 10;
        enemigosDetectados = new UnityScript.Lang.Array();
    }
    public virtual void Update() {
        // Ghosts seen last frame are cleared first; the rays below set again those still in sight.
        foreach (propiedadesEnemy enemigo in enemigosDetectados) if (enemigo) enemigo.enemyDetected = false;
        enemigosDetectados.clear();
        UnityEngine.Vector3 lado = transform.right * 0.5f;
        lanzarRayo(transform.forward);
        lanzarRayo(transform.forward + lado);
        lanzarRayo(transform.forward - lado);
    }
    public virtual void lanzarRayo(UnityEngine.Vector3 direccion) {
        UnityEngine.RaycastHit hit;
        if (!UnityEngine.Physics.Raycast(transform.position, direccion, out hit, distancia)) return;
        propiedadesEnemy enemigo = hit.collider.GetComponent<propiedadesEnemy>();
        if (enemigo) {
            enemigo.enemyDetected = true;
            enemigosDetectados.Add(enemigo);
        }
        SiguePerso keta = hit.collider.GetComponent<SiguePerso>();
        if (keta) {
            tengoKeta = 1;
            keta.seguir = true;
        }
    }
    public virtual void cantidadObjetos() {
        if (tengoLlave + tengoLibro + tengoBomba == 3) {
            float tiempo = UnityEngine.Time.timeSinceLevelLoad;
            string totalTime = ((int)(tiempo / 60)).ToString() + ":" + ((int)(tiempo % 60)).ToString("00");
            UnityEngine.PlayerPrefs.SetString("totalTime", totalTime);
            if (!UnityEngine.PlayerPrefs.HasKey("bestTime") || tiempo < UnityEngine.PlayerPrefs.GetFloat("bestTime")) {
                UnityEngine.PlayerPrefs.SetFloat("bestTime", tiempo);
                UnityEngine.PlayerPrefs.SetString("bestString", totalTime);
            }
            UnityEngine.Application.LoadLevel(1);
        }
    }
    public virtual void Main() {}
}
