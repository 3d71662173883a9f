using UnityEngine;

[System.Serializable]
public partial class destroyThisTimed : MonoBehaviour
{
 public float destroyTime;
 public destroyThisTimed() { destroyTime = 5; }
/* destroyThisTimed.js - usually stuck on a particle emitter as a way to gradually clean up */
public virtual void Start(){
Destroy(gameObject, destroyTime);
}

public virtual void Update(){
}

public virtual void Main(){
}
}
