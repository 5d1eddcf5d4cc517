// Stand-in for Unity's Component and Behaviour: the owner object, the look-ups through it, enabled, and the engine's per-frame and copy hooks.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public string tag
		{
			get { return go.tag; }
		}

		public bool active
		{
			get { return go.activeSelf; }
			set { go.SetActive(value); }
		}

		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Collider collider { get { return go.collider; } }

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return go.GetComponent(type);
		}

		// Called once a frame for every component of an object active in hierarchy.
		internal virtual void Tick(float deltaTime, float realDeltaTime)
		{
		}

		// Called by Instantiate on the copy of an engine component, after the copy exists.
		internal virtual void CopyFrom(Component source)
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool awoken;
		internal bool live;
		internal bool started;
		internal bool startQueued;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (destroyed || go == null)
					return;
				if (Host.building)
					Host.Touch(go);
				else if (value && go.activeInHierarchy)
					Host.Wake(this);
				else if (!value)
					Host.Sleep(this);
			}
		}
	}
}
