/*
 * Checks the particle helper scripts on bare objects, stepping the engine by fixed amounts and
 * asserting just before and just after each timed change.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ParticleTests
{
	public ParticleTests ()
	{
		Engine.Reset ();
	}

	// An object whose scripts wake when it is shown, as the Inspector's values are set by then.
	static GameObject Made (System.Action<GameObject> set)
	{
		GameObject go = new GameObject ("particle");
		go.SetActive (false);
		set (go);
		go.SetActive (true);
		return go;
	}

	[Fact]
	public void DeadTimeDestroysItsObjectDeadTimeAfterAwake ()
	{
		// The object survives 0.9 s and is gone by 1.1 s, bracketing deadTime = 1.
		GameObject go = Made (g => g.AddComponent<DeadTime> ().deadTime = 1);
		Engine.Run (0.9f);
		Assert.True (go);
		Engine.Run (0.2f);
		Assert.False (go);
	}

	[Fact]
	public void DestroyThisTimedDestroysItsObjectFiveSecondsAfterStart ()
	{
		GameObject go = Made (g => g.AddComponent<destroyThisTimed> ());
		Engine.Run (4.9f);
		Assert.True (go);
		Engine.Run (0.2f);
		Assert.False (go);
	}

	[Fact]
	public void MoveThisAdvancedRisesThenGravityPullsItDown ()
	{
		// After 0.1 s the object has risen a little; by 1 s it has fallen below -3 without any
		// sideways movement.
		GameObject go = Made (g => g.AddComponent<moveThisAdvanced> ());
		Engine.Run (0.1f);
		Assert.InRange (go.transform.position.y, 0.01f, 0.2f);
		Engine.Run (0.9f);
		Assert.True (go.transform.position.y < -3);
		Assert.Equal (0, go.transform.position.x);
	}

	[Fact]
	public void RampDownParticleWaitsDelayTimeThenRampsEmissionToZero ()
	{
		ParticleEmitter emitter = null;
		Made (g => {
			emitter = g.AddComponent<ParticleEmitter> ();
			emitter.minEmission = 10;
			emitter.maxEmission = 20;
			g.AddComponent<rampDownParticle> ().delayTime = 0.5f;
		});
		// At 0.4 s, inside the 0.5 s delay, nothing emits. At 0.7 s emission is on with
		// maxEmission still between 15 and 20, and one second later both bounds are 0.
		Engine.Run (0.4f);
		Assert.False (emitter.emit);
		Engine.Run (0.3f);
		Assert.True (emitter.emit);
		Assert.InRange (emitter.maxEmission, 15, 20);
		Engine.Run (1);
		Assert.Equal (0, emitter.minEmission);
		Assert.Equal (0, emitter.maxEmission);
	}
}
