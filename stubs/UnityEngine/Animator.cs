// Stands in for the Unity engine: the animator, with its bool parameters and states.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int shortNameHash;
		/// <summary>
		/// The time spent in the state, each clip lasting 1 s.
		/// </summary>
		public float normalizedTime;
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Animator : Component
	{
		// Stand-in only: what the animator controller asset holds, set by the scene setup: the state
		// that the parameters lead to from the current one, the behaviour on each state, and the
		// current state.
		public Func<Animator, string> controller;
		public Dictionary<string, StateMachineBehaviour> behaviours = new Dictionary<string, StateMachineBehaviour>();
		public string state = "";
		float time;
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public static int StringToHash(string name)
		{
			return name.GetHashCode();
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			return parameters.GetValueOrDefault(name);
		}

		public void Play(string stateName)
		{
			behaviours.GetValueOrDefault(state)?.OnStateExit(this, GetCurrentAnimatorStateInfo(0), 0);
			state = stateName;
			time = 0;
			behaviours.GetValueOrDefault(state)?.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { shortNameHash = StringToHash(state), normalizedTime = time };
		}

		// Stand-in only: applies the controller once a frame, after Update.
		internal void Apply()
		{
			time += Time.deltaTime;
			string next = controller(this);
			if (next != state)
				Play(next);
		}
	}
}
