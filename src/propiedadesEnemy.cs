/// <summary>
/// Drives an enemy that chases the object tagged Player while enemyDetected is set, and otherwise
/// drifts back toward its starting position shifted by the offsets. Start caches the player's
/// transform and AudioSource, this object's AudioSource and the Light on the object tagged Light,
/// and picks one of two clips for the enemy's source. While chasing, LateUpdate starts both audio
/// sources whenever they are idle. Touching the player loads scene 3 and switches that light off.
/// spotsManager sets smoothTime on each copy it spawns.
/// </summary>
[System.Serializable]
public class propiedadesEnemy : UnityEngine.MonoBehaviour {
    public bool enemyDetected;
    /// <summary>
    /// Multiplies deltaTime to form the chase Lerp fraction, so higher values close the gap faster;
    /// spotsManager overwrites it with velocidadEnemigo on spawned copies.
    /// </summary>
    public float smoothTime;
    public float xOffset;
    public float yOffset;
    public float zOffset;
    public UnityEngine.Transform target;
    private UnityEngine.Transform thisTransform;
    private UnityEngine.Vector3 velocity;
    private UnityEngine.Vector3 posicionInicial;
    private UnityEngine.Vector3 posicionEnemigoInicial;
    private UnityEngine.AudioSource audioSource;
    private UnityEngine.AudioSource audioEnemy;
    public UnityEngine.AudioClip intense1;
    public UnityEngine.AudioClip intense2;
    private UnityEngine.Light luz;
    public propiedadesEnemy() {
        smoothTime = 1;
        xOffset = 1f;
        yOffset = 1f;
        zOffset = 1f;
    }
    public virtual void Start() {
        target = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        audioSource = (UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(UnityEngine.AudioSource));
        audioEnemy = (UnityEngine.AudioSource)gameObject.GetComponent(typeof(UnityEngine.AudioSource));
        thisTransform = transform;
        posicionInicial = target.position;
        posicionEnemigoInicial = transform.position;
        // Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 with
        // equal odds, choosing intense1 or intense2.
        int clipElegido = UnityEngine.Random.Range(0, 2);
        if (clipElegido == 0) audioEnemy.clip = intense1; else audioEnemy.clip = intense2;
        luz = (UnityEngine.Light)UnityEngine.GameObject.FindGameObjectWithTag("Light").GetComponent(typeof(UnityEngine.Light));
    }
    public virtual void LateUpdate() {
        UnityEngine.Vector3 posicion;
        if (enemyDetected) {
            float nuevaX = UnityEngine.Mathf.Lerp(thisTransform.position.x, target.position.x + xOffset, UnityEngine.Time.deltaTime * smoothTime);
            posicion = thisTransform.position;
            posicion.x = nuevaX;
            thisTransform.position = posicion;
            float nuevaY = UnityEngine.Mathf.Lerp(thisTransform.position.y, target.position.y + yOffset, UnityEngine.Time.deltaTime * smoothTime);
            posicion = thisTransform.position;
            posicion.y = nuevaY;
            thisTransform.position = posicion;
            float nuevaZ = UnityEngine.Mathf.Lerp(thisTransform.position.z, target.position.z + zOffset, UnityEngine.Time.deltaTime * smoothTime);
            posicion = thisTransform.position;
            posicion.z = nuevaZ;
            thisTransform.position = posicion;
            // The isPlaying checks keep both clips from restarting every frame while the chase
            // lasts.
            if (!audioSource.isPlaying) audioSource.Play();
            if (!audioEnemy.isPlaying) audioEnemy.Play();
        }else {
            // The return pace is a fixed 0.3 per second rather than smoothTime, so at 60 frames
            // per second each frame covers about 0.5% of the gap. The offsets are added here too,
            // so the rest point is the start position shifted by them.
            float regresoX = UnityEngine.Mathf.Lerp(thisTransform.position.x, posicionEnemigoInicial.x + xOffset, UnityEngine.Time.deltaTime * 0.3f);
            posicion = thisTransform.position;
            posicion.x = regresoX;
            thisTransform.position = posicion;
            float regresoY = UnityEngine.Mathf.Lerp(thisTransform.position.y, posicionEnemigoInicial.y + yOffset, UnityEngine.Time.deltaTime * 0.3f);
            posicion = thisTransform.position;
            posicion.y = regresoY;
            thisTransform.position = posicion;
            float regresoZ = UnityEngine.Mathf.Lerp(thisTransform.position.z, posicionEnemigoInicial.z + zOffset, UnityEngine.Time.deltaTime * 0.3f);
            posicion = thisTransform.position;
            posicion.z = regresoZ;
            thisTransform.position = posicion;
        }
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.GetComponent<UnityEngine.Collider>().tag == "Player") {
            UnityEngine.Application.LoadLevel(3);
            luz.gameObject.SetActive(false);
        }
    }
    public virtual void Main() {}
}
