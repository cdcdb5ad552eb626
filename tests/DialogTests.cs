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
