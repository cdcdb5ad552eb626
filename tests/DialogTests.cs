/*
 * Drives single frames of taps against a close button and the scene 1 pause and rate-us dialogs;
 * the assembly attribute runs tests one at a time, since input, preferences and scene state live
 * in static fields.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DialogTests
{
	[Fact]
	public void ExitDialogueHidesItsDialogueOnlyWhenItsEnabledColliderIsTapped()
	{
		Engine.Restart();
		var dialogue = new GameObject("dialogue");
		var close = new GameObject("close");
		close.transform.position = new Vector3(5, 5);
		Collider2D collider = close.AddComponent<Collider2D>();
		close.AddComponent<ExitDialogue>().dialogue = dialogue;

		// Camera maps screen to world one to one, so this tap lands two units right of the button
		// at (5, 5) and must leave the dialogue shown.
		Input.Tap(new Vector3(7, 5));
		Engine.Frame();
		Assert.True(dialogue.activeSelf);

		collider.enabled = false;
		Input.Tap(new Vector3(5, 5));
		Engine.Frame();
		Assert.True(dialogue.activeSelf);

		collider.enabled = true;
		Input.Tap(new Vector3(5.4f, 4.6f));
		Engine.Frame();
		Assert.False(dialogue.activeSelf);
	}
}

public class PauseAndRateUsTests
{
	[Fact]
	public void WhilePausedTheDiceAndWheelIgnoreTapsAndTheBackKeyClosesRateUs()
	{
		Play.Start(1);
		AppController.circleCounter = 10;
		Play.Tap("pause");
		Assert.True(Play.Get("pauseUi").activeSelf);
		Play.Tap("dice");
		Play.Tap("wheelButton");
		Play.Frames(5);
		Assert.True(Play.Get("dice").GetComponent<Collider2D>().enabled);
		Assert.Equal(0, PlayerMovement.itemIndex);
		Assert.False(Play.Get("circle").activeSelf);
		Play.Tap("pauseClose");
		Assert.False(Play.Get("pauseUi").activeSelf);

		Play.Get("rateUs").SetActive(true);
		Play.Tap("dice");
		Assert.True(Play.Get("dice").GetComponent<Collider2D>().enabled);
		// Escape is held for just one frame, the one expected to close rate-us.
		Input.Hold(KeyCode.Escape, true);
		Engine.Frame();
		Input.Hold(KeyCode.Escape, false);
		Assert.False(Play.Get("rateUs").activeSelf);
		Play.Tap("dice");
		Assert.False(Play.Get("dice").GetComponent<Collider2D>().enabled);
	}
}
