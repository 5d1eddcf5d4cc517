// Stand-in for Unity's Animator, AnimatorStateInfo and RuntimeAnimatorController: parameters, the current state's name and the controller's default state.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string stateName;

		internal AnimatorStateInfo(string stateName)
		{
			this.stateName = stateName;
		}

		// True for the state's name, alone or prefixed with its layer "Base Layer.".
		public bool IsName(string name)
		{
			return stateName != null && (name == stateName || name == "Base Layer." + stateName);
		}
	}

	// The controller asset that a scene gives an Animator: here only the name of its default state.
	public class RuntimeAnimatorController : Object
	{
		public string defaultState;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, bool> triggers = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		string state;

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		// Also true for a trigger that has been set.
		public bool GetBool(string name)
		{
			bool value;
			return (bools.TryGetValue(name, out value) && value) || (triggers.TryGetValue(name, out value) && value);
		}

		public void SetTrigger(string name)
		{
			triggers[name] = true;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			return floats.TryGetValue(name, out value) ? value : 0f;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(layerIndex == 0 ? state : null);
		}

		// The first update of an enabled Animator with a controller enters the controller's default state.
		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			if (state == null && enabled && runtimeAnimatorController != null)
			{
				state = runtimeAnimatorController.defaultState;
			}
		}
	}
}
