/*
 * PlayMaker action that, on entering its state, finds the SmoothFollow on the target object, saves
 * its current strength, sets it to 0.3 times MERegisterConfig.userNitroSensivility, and finishes
 * immediately. On leaving the state, it restores the saved strength if resetOnEnter is true.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio)]
	[Tooltip("Plays the Audio Clip set with Set Audio Clip or in the Audio Source inspector on a Game Object. Optionally plays a one shot Audio Clip.")]
	public class ControllableCarStrength : FsmStateAction
	{
		
		[RequiredField]
		[CheckForComponent(typeof(SmoothFollow))]
		[Tooltip("The GameObject with an SmoothFollow component.")]
		public FsmOwnerDefault gameObject;
		[Tooltip("Set the strength.")]
		public FsmFloat strength;
		[Tooltip("return to initial strength on exit state.")]
		public FsmBool resetOnEnter;

		SmoothFollow smoothFollow;
		/// <summary>
		/// Written only when a SmoothFollow is found in OnEnter, and read back by OnExit.
		/// </summary>
		float oldValue;
		
		public override void Reset()
		{
			gameObject = null;
			strength = 3;
		}

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			
			if (go != null)
			{
				smoothFollow = go.GetComponent<SmoothFollow>();
				if(smoothFollow != null){
					
					oldValue = smoothFollow.strength;
					// The strength field is not read here; for example, a sensitivity of 2 gives a
					// strength of 0.6.
					smoothFollow.strength= 0.3f*MERegisterConfig.userNitroSensivility;
				}
			}
			Finish();
		}
		
		public override void OnUpdate()
		{
		}
		
		public override void OnExit()
		{
			if (resetOnEnter.Value && smoothFollow!=null)
			{		
				smoothFollow.strength = oldValue;
			}
		}
	}
}
