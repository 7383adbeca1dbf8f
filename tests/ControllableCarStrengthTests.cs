/*
 * Checks the car-strength action on its owner's SmoothFollow. With sensitivity 2, entering sets
 * 0.6 and finishes, and exiting restores 1 only when resetOnEnter is true. An owner without
 * SmoothFollow must still finish.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ControllableCarStrengthTests
{
	static ControllableCarStrength Action(GameObject owner, bool resetOnEnter)
	{
		var action = new ControllableCarStrength { Fsm = new Fsm { owner = owner } };
		action.Reset();
		// Assigned after Reset so that Reset cannot overwrite it.
		action.resetOnEnter = new FsmBool { Value = resetOnEnter };
		return action;
	}

	[Theory]
	[InlineData(true, 1f)]
	[InlineData(false, 0.6f)]
	public void EnterSetsStrengthFromSensitivityAndExitRestoresOnlyWhenAsked(bool resetOnEnter, float strengthAfterExit)
	{
		MERegisterConfig.userNitroSensivility = 2f;
		var follow = Scene.Add<SmoothFollow>();
		follow.strength = 1f;
		var action = Action(follow.gameObject, resetOnEnter);

		action.OnEnter();
		Assert.Equal(0.6f, follow.strength, 5);
		Assert.True(action.Finished);

		action.OnExit();
		Assert.Equal(strengthAfterExit, follow.strength, 5);
	}

	[Fact]
	public void WithoutSmoothFollowNothingChangesAndTheActionFinishes()
	{
		var action = Action(new GameObject(), true);

		action.OnEnter();
		action.OnExit();

		Assert.True(action.Finished);
	}
}
