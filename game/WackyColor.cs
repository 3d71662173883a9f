/*
 * Component with no behaviour: its constructor and Main are both empty.
 */
using UnityEngine;

[System.Serializable]
public class WackyColor : MonoBehaviour
{
 public WackyColor() {  }
public virtual void Main(){
}
}
