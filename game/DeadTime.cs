using UnityEngine;

[System.Serializable]
public partial class DeadTime : MonoBehaviour
{
 public float deadTime;
 public DeadTime() {  }
/* deadTime.js: waits til X time to destroy the object based on deadTime */
public virtual void Awake(){
 Destroy(gameObject, deadTime);
}


public virtual void Main(){
}
}
