// Stand-in for Unity's Object: name, destroyed-counts-as-null comparison, Instantiate (deep copy), Destroy, DontDestroyOnLoad, FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && c.go != null ? c.go.objectName : objectName;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.go != null)
					c.go.objectName = value;
				else
					objectName = value;
			}
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, true, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				Host.DestroyLater(obj, Time.time + t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
				go = ((Component)target).go;
			if (!IsNull(go))
				go.transform.root.go.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.Objects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}

		// Instantiate: copy the hierarchy, then the fields (with references into the copy remapped), then wake the copy.
		static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (original is Component)
				source = ((Component)original).go;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = CopyHierarchy(source, map, sources);
			foreach (Component from in sources)
			{
				Component to = (Component)map[from];
				if (from is Behaviour)
					((Behaviour)to).enabledValue = ((Behaviour)from).enabledValue;
				if (from.GetType().Assembly == typeof(Object).Assembly)
					to.CopyFrom(from);
				else
					CopyFields(from, to, from.GetType(), map, 0);
			}
			root.name = source.name + "(Clone)";
			if (placed)
			{
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			if (Host.building)
				Host.Touch(root);
			else if (root.activeInHierarchy)
				Host.Activate(root);
			return (Object)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelfValue = source.activeSelfValue;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				sources.Add(c);
				if (c is Transform)
				{
					map[c] = copy.transform;
					continue;
				}
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.go = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				CopyHierarchy(child.go, map, sources).transform.SetParent(copy.transform, false);
			return copy;
		}

		// Fields as Unity serialises them: public or [SerializeField], not static, readonly or [NonSerialized].
		static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (serializedFields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
						list.Add(f);
			fields = list.ToArray();
			serializedFields[type] = fields;
			return fields;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
				f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		static object CopyValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null)
				return null;
			if (value is Object)
			{
				object mapped;
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || depth > 10)
				return value;
			if (type.IsArray && type.GetArrayRank() == 1)
			{
				Array from = (Array)value;
				Array to = Array.CreateInstance(type.GetElementType(), from.Length);
				for (int i = 0; i < from.Length; i++)
					to.SetValue(CopyValue(from.GetValue(i), map, depth + 1), i);
				return to;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList to = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					to.Add(CopyValue(item, map, depth + 1));
				return to;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && type.Assembly != typeof(Object).Assembly)
			{
				object to = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
					? RuntimeHelpers.GetUninitializedObject(type)
					: Activator.CreateInstance(type, true);
				CopyFields(value, to, type, map, depth + 1);
				return to;
			}
			// Any other value is shared by reference with the original. This covers a Dictionary,
			// a multidimensional array and an instance of a class without [Serializable]. Unity
			// does not serialise such fields, so its copy keeps the value its own field
			// initialiser set.
			return value;
		}
	}
}
