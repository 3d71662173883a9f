using UnityEngine;

[System.Serializable]
public partial class rampDownParticle : MonoBehaviour
{
 public float rampDownTime, delayTime, delayPlusTime;
 float origMinEmission, origMaxEmission;
 public rampDownParticle() { rampDownTime = 1; }
/* rampDownParticle.js - usually stuck on a particle emitter to delay its start and then ramp its emission down.*/
public virtual void Start(){
origMinEmission = GetComponent<ParticleEmitter>().minEmission;
origMaxEmission = GetComponent<ParticleEmitter>().maxEmission;
GetComponent<ParticleEmitter>().emit = false;
}

public virtual void Update(){
if(delayTime + delayPlusTime > 0) delayTime -= Time.deltaTime;
//delays before starting to shoot out particles
if(delayTime <= 0 && GetComponent<ParticleEmitter>().emit == false) GetComponent<ParticleEmitter>().emit = true;
//ramps it down slowly
if(delayTime + delayPlusTime <= 0) {
	GetComponent<ParticleEmitter>().minEmission = origMinEmission * rampDownTime;
	GetComponent<ParticleEmitter>().maxEmission = origMaxEmission * rampDownTime;
	rampDownTime -= Time.deltaTime;
	if(!(rampDownTime >= 0)) rampDownTime = 0;
}
}

public virtual void Main(){
}
}
