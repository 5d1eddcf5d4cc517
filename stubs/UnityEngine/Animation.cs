// Stand-in for Unity's legacy Animation, AnimationState and AnimationClip: named states over blank clips, wrap mode Once.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public float weight;
		public bool enabled;
		public int layer;

		public float length
		{
			get { return clip != null ? clip.length : 0f; }
		}

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		// The default clip: the first one added unless set.
		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				return null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState old = this[newName];
			if (old != null)
			{
				states.Remove(old);
			}
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null)
			{
				this.clip = clip;
			}
		}

		// Plays the default clip's state.
		public bool Play()
		{
			foreach (AnimationState s in states)
			{
				if (clip != null && s.clip == clip)
				{
					return Play(s.name);
				}
			}
			return false;
		}

		// Enables the state at full weight and stops the others of its layer; the state keeps its time
		// (a state that was stopped or ran to its end is already back at 0).
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState s in states)
			{
				if (s != state && s.layer == state.layer && s.enabled)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		// Nothing is posed here; the states keep their values.
		public void Sample()
		{
		}

		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			if (!enabled)
			{
				return;
			}
			foreach (AnimationState s in states)
			{
				if (!s.enabled)
				{
					continue;
				}
				s.time += deltaTime * s.speed;
				if ((s.speed > 0f && s.time > s.length) || (s.speed < 0f && s.time < 0f))
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			Animation a = (Animation)source;
			clip = a.clip;
			states = new List<AnimationState>();
			foreach (AnimationState s in a.states)
			{
				states.Add(s.Copy());
			}
		}
	}
}
