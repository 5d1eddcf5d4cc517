// Stand-in for Unity's GameObject: active state, tag and layer, components, the Find look-ups and the legacy shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		readonly Transform transformValue;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			transformValue = new Transform();
			transformValue.go = this;
			components.Add(transformValue);
			Host.Register(this);
		}

		public Transform transform { get { return transformValue; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfValue || isPrefab)
					return false;
				Transform parent = transformValue.parentValue;
				return ReferenceEquals(parent, null) || parent.go.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			Host.ActiveChanged(this, wasActive);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found, true);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, false, includeInactive);
			return found.ToArray();
		}

		bool Collect<T>(List<T> found, bool firstOnly, bool includeInactive = false)
		{
			if (!activeInHierarchy && !includeInactive)
				return false;
			foreach (Component c in components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
					if (firstOnly)
						return true;
				}
			}
			foreach (Transform child in transformValue.children)
				if (child.go.Collect(found, firstOnly, includeInactive) && firstOnly)
					return true;
			return false;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (Host.building)
				Host.Touch(this);
			else if (c is Behaviour && activeInHierarchy)
				Host.Wake((Behaviour)c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// A message that no component handles is dropped silently here, while Unity's SendMessage,
		/// which by default requires a receiver, logs an error in that case.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
				return;
			object[] args = value == null ? new object[0] : new object[] { value };
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Host.Send((MonoBehaviour)c, methodName, args);
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		/// <summary>
		/// A tag that no object carries gives an empty result here, whether or not it is defined,
		/// while Unity throws for a tag that is not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Objects)
				if (go.activeInHierarchy && go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}
	}
}
