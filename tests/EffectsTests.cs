/*
 * Puts effect components on bare objects and steps the engine with fixed frame times, so angles,
 * orbit positions and lifetimes meet exact numbers; the ladder walker test starts scene 1 through
 * Play instead.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The effects on their own objects, and the ladder walker of scene 1.</summary>
public class EffectsTests
{
	static ParticleSystem Burst(string name, float duration, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.SetParent(parent);
		ParticleSystem p = o.AddComponent<ParticleSystem>();
		p.duration = duration;
		return p;
	}

	static void Seconds(float seconds)
	{
		// Steps 0.1-second frames until their sum reaches seconds, so 1.5 gives about fifteen
		// frames.
		for (float t = 0; t < seconds; t += 0.1f) Engine.Frame(0.1f);
	}

	[Fact]
	public void EffectsTurnScatterUnlockAndTidyThemselvesAway()
	{
		Engine.Restart();
		CFX2_AutoRotate turner = new GameObject("turner").AddComponent<CFX2_AutoRotate>();
		Transform scattered = new GameObject("scattered").AddComponent<CFX_Demo_RandomDir>().transform;
		Assert.Equal(0, scattered.eulerAngles.x);
		Assert.InRange(scattered.eulerAngles.y, 0, 360);
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(1, 0, 0);
		CFX_Demo_RotateCamera orbit = camera.AddComponent<CFX_Demo_RotateCamera>();
		orbit.rotationCenter = new GameObject("centre").transform;
		orbit.speed = 90;
		var holder = new GameObject("holder");
		var spark = new GameObject("spark");
		spark.transform.SetParent(holder.transform);
		holder.AddComponent<CFX_AutodestructWhenNoChildren>();

		// Two half-second frames make a second: the turner is expected at 40 degrees and the
		// camera, one unit out at 90 degrees a second, a quarter turn on at (0, 0, -1).
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.Equal(40, turner.transform.eulerAngles.y, 3);
		Assert.Equal(0, camera.transform.position.x, 3);
		Assert.Equal(-1, camera.transform.position.z, 3);
		CFX_Demo_RotateCamera.rotating = false;
		Engine.Frame(0.5f);
		CFX_Demo_RotateCamera.rotating = true;
		Assert.Equal(-1, camera.transform.position.z, 3);
		Assert.True(holder != null);
		Object.Destroy(spark);
		Engine.Frame();
		Engine.Frame();
		Assert.True(holder == null);

		CFX_InspectorHelp help = new GameObject("help").AddComponent<CFX_InspectorHelp>();
		help.Locked = true;
		// Finds the single non-public method tagged with the Unlock editing menu item and calls it
		// as the editor menu would; Single throws if there is none or more than one.
		typeof(CFX_InspectorHelp).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
			.Single(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == "Unlock editing").Invoke(help, null);
		Assert.False(help.Locked);

		// A burst whose child system outlives it: held a frame, then played; gone once both end.
		ParticleSystem[] bursts = { Burst("burst", 1), Burst("kept", 1) };
		foreach (ParticleSystem burst in bursts)
		{
			// The 2-second trail child outlives its 1-second parent.
			Burst("trail", 2, burst.transform);
			burst.gameObject.AddComponent<CFX_ShurikenThreadFix>();
			burst.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		}
		bursts[1].GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		Assert.False(bursts[0].enableEmission);
		Engine.Frame(0.1f);
		Assert.True(bursts[0].enableEmission && bursts[0].transform.GetChild(0).GetComponent<ParticleSystem>().IsAlive(false));
		// At about 1.6 seconds the parent has ended but its trail has not, so the burst is still
		// kept.
		Seconds(1.5f);
		Assert.False(bursts[0].IsAlive(false));
		Assert.True(bursts[0] != null);
		// By about 3.1 seconds both have ended: the first burst is destroyed, and the second, set
		// to OnlyDeactivate, is only turned off.
		Seconds(1.5f);
		Assert.True(bursts[0] == null);
		Assert.False(bursts[1].gameObject.activeSelf);
		Assert.True(bursts[1] != null);
	}

	[Fact]
	public void TheLadderWalkerClimbsTowardsItsRungsOnlyWhileALadderClimbRuns()
	{
		Play.Start(1);
		Transform walker = Play.Get("ladderWalker").transform;
		float start = walker.position.y, top = Play.Get("rung3").transform.position.y;
		Play.Dice(3);
		Play.Tap("dice");
		Assert.Equal(start, walker.position.y);
		Play.Until(() => AppController.AfterLadderMoveP1);
		float climbed = walker.position.y;
		Assert.True(climbed > start && climbed <= top);
		Play.Frames(60);
		Assert.Equal(climbed, walker.position.y);
	}
}
