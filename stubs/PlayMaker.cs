// Stand-in for PlayMaker, the state machine plug-in: the attributes, action base and variables that the game's actions use.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		Audio
	}

	public class ActionCategoryAttribute : Attribute
	{
		/// <summary>
		/// The category is dropped in this stub; in PlayMaker it files the action under that
		/// category in the Action Browser.
		/// </summary>
		public ActionCategoryAttribute(ActionCategory category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type)
		{
		}
	}

	public class Fsm
	{
		public GameObject owner;

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault != null && ownerDefault.gameObject != null ? ownerDefault.gameObject : owner;
		}
	}

	public class FsmOwnerDefault
	{
		public GameObject gameObject;
	}

	public class FsmFloat
	{
		public float Value;

		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value;
	}

	public class FsmStateAction
	{
		public Fsm Fsm;

		public bool Finished { get; private set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnExit()
		{
		}

		public void Finish()
		{
			Finished = true;
		}
	}
}
