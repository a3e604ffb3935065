/// <summary>
/// Eases this object toward the object tagged Player, plus a fixed offset on each axis, while
/// seguir is set. Start caches the target and this transform. LateUpdate, which Unity runs after
/// every Update in a frame, then moves each axis part of the way to its goal.
/// </summary>
[System.Serializable]
public class SiguePerso : UnityEngine.MonoBehaviour {
    public int smoothTime;
    public float xOffset;
    public float yOffset;
    public float zOffset;
    public UnityEngine.Transform target;
    private UnityEngine.Transform thisTransform;
    private UnityEngine.Vector3 velocity;
    private UnityEngine.Vector3 posicionInicial;
    private UnityEngine.Vector3 posicionEnemigoInicial;
    public bool seguir;
    public SiguePerso() {
        smoothTime = 1;
        yOffset = 1;
        zOffset = 1f;
    }
    /// <summary>
    /// An object tagged Player must exist when this runs, since its transform is read straight from
    /// the lookup.
    /// </summary>
    public virtual void Start() {
        target = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        posicionInicial = target.position;
        posicionEnemigoInicial = transform.position;
        thisTransform = transform;
    }
    public virtual void LateUpdate() {
        if (seguir) {
            // Mathf.Lerp clamps its fraction to 0..1. With smoothTime 1 and a 0.02 s frame, x
            // moves 2% of the remaining gap toward target x plus xOffset.
            float nuevaX = UnityEngine.Mathf.Lerp(thisTransform.position.x, target.position.x + xOffset, UnityEngine.Time.deltaTime * smoothTime);
            UnityEngine.Vector3 posicion = thisTransform.position;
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
        }
    }
    public virtual void Main() {}
}
