using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Starts the player anew on one of the example's scenes and plays it as a player would.</summary>
static class Play
{
	public static void Start(int scene, Action before = null)
	{
		Engine.Restart();
		foreach (FieldInfo f in typeof(AppController).GetFields())
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		AppController.isMusic = AppController.isSound = true;
		SoundInit.AudioBegin = false;
		Player1.ScoreP1 = Player2.ScoreP2 = 0;
		before?.Invoke();
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>Seeds Random so that the next dice rolls, and star bonuses, come out as given.</summary>
	public static void Dice(params int[] faces)
	{
		int seed = 0;
		while (!Seeded(seed, faces)) seed++;
		UnityEngine.Random.InitState(seed);
	}

	static bool Seeded(int seed, int[] faces)
	{
		UnityEngine.Random.InitState(seed);
		return faces.All(f => UnityEngine.Random.Range(0, 6) == f - 1);
	}

	public static GameObject Get(string name) => Scenes.Get(name);

	public static void Tap(string name)
	{
		Scenes.Tap(name);
		Engine.Frame();
	}

	public static void Until(Func<bool> done) => Assert.True(Scenes.RunUntil(done));

	public static void Frames(int count) => Scenes.RunUntil(() => false, count);

	public static int Square(string token) => Scenes.SquareOf(Get(token));

	public static bool DiceBack => Get("dice").GetComponent<Collider2D>().enabled && !AppController.IsTurnOfAi;
}
