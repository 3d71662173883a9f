/*
 * Moves its object every frame by a per-axis speed that starts from inspector values plus a random
 * offset, grows by constant per-axis forces, is damped by a factor and snaps to zero below a
 * threshold. Start randomizes forces and speeds once; Update then translates by the speed in local
 * space and by a growing gravity fall in world space.
 */
using UnityEngine;

[System.Serializable]
public partial class moveThisAdvanced : MonoBehaviour
{
 public float translationSpeedX, translationSpeedY, translationSpeedZ;
 public float translationSpeedXRnd, translationSpeedYRnd, translationSpeedZRnd;
 public float forceX, forceY, forceZ, forceXRnd, forceYRnd, forceZRnd;
 public float gravity, dampening, speedTreshold;
 float dampeningTime, dampeningTargetAtNextSecond, gravityAdd;
 public moveThisAdvanced()
 {
  translationSpeedY = 1;
  gravity = -10;
  dampening = 1.0f;
  speedTreshold = 0.001f;
 }
/* moveThisAdvanced.js - used to create direction along the X,Y,Z with optional dampening and random starting
variance, plus gravity.*/
public virtual void Start(){
// The offset lies between -Rnd/2 and Rnd/2; forceXRnd 4 adds between -2 and 2.
forceX += (Random.value * forceXRnd) - (forceXRnd / 2);
forceY += (Random.value * forceYRnd) - (forceYRnd / 2);
forceZ += (Random.value * forceZRnd) - (forceZRnd / 2);

translationSpeedX += (translationSpeedXRnd * Random.value) - (translationSpeedXRnd / 2);
translationSpeedY += (translationSpeedYRnd * Random.value) - (translationSpeedYRnd / 2);
translationSpeedZ += (translationSpeedZRnd * Random.value) - (translationSpeedZRnd / 2);
}

public virtual void Update(){
// Speeds smaller than speedTreshold are zeroed, so damped speeds stop instead of creeping.
if(!(Mathf.Abs(translationSpeedX) >= speedTreshold)) translationSpeedX = 0;
if(!(Mathf.Abs(translationSpeedY) >= speedTreshold)) translationSpeedY = 0;
if(!(Mathf.Abs(translationSpeedZ) >= speedTreshold)) translationSpeedZ = 0;

translationSpeedX += Time.deltaTime * forceX;
translationSpeedY += Time.deltaTime * forceY;
translationSpeedZ += Time.deltaTime * forceZ;

dampeningTime = Time.deltaTime;
dampeningTargetAtNextSecond = translationSpeedX * dampening;
// Lerps by deltaTime toward speed times dampening; with dampening 0.5 and deltaTime 0.02, speed 10
// becomes 9.9.
translationSpeedX = Mathf.Lerp(translationSpeedX, dampeningTargetAtNextSecond, dampeningTime);

dampeningTargetAtNextSecond = translationSpeedY * dampening;
translationSpeedY = Mathf.Lerp(translationSpeedY, dampeningTargetAtNextSecond, dampeningTime);

dampeningTargetAtNextSecond = translationSpeedZ * dampening;
translationSpeedZ = Mathf.Lerp(translationSpeedZ, dampeningTargetAtNextSecond, dampeningTime);

transform.Translate(new Vector3(translationSpeedX, translationSpeedY, translationSpeedZ) * Time.deltaTime);

gravityAdd += gravity * Time.deltaTime;
// gravityAdd is never damped and keeps growing each frame; world space keeps the fall along world
// Y whatever the rotation.
transform.Translate(new Vector3(0, gravityAdd, 0) * Time.deltaTime, Space.World);
}

public virtual void Main(){
}
}
