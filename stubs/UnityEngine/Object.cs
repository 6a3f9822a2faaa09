// Stand-in for the Unity engine's Object: names, Instantiate, Destroy, lookups (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		static bool Alive(Object o) => (object)o != null && !o.destroyed;
		// A destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b) => !Alive(a) || !Alive(b) ? !Alive(a) && !Alive(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		/// <summary>
		/// Compares references only, so a destroyed object is not Equals(null) here, whereas
		/// Unity's Equals follows the same null rule as ==.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives the short type name, as in "Cube (GameObject)", where Unity prints the namespaced
		/// one, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static Object Instantiate(Object original) => Clone(original, false, Vector3.zero, Quaternion.identity);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);

		// Carried out at the end of the frame, or after the delay in game time.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) EngineHost.destroyQueue.Add((obj, EngineHost.gameTime + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = EngineHost.Live().Where(g => g.activeInHierarchy)
				.SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.comps.Where(c => type.IsInstanceOfType(c)).ToArray<Object>()).ToArray();
			Array arr = Array.CreateInstance(type, found.Length);
			Array.Copy(found, arr, found.Length);
			return (Object[])arr;
		}

		// Copies the whole hierarchy; references into the original hierarchy point into the copy.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = place ? position : src.transform.position;
			copy.transform.localRotation = place ? rotation : src.transform.rotation;
			foreach (var pair in map.ToArray())
			{
				if (!(pair.Key is Component from) || from is Transform) continue;
				// Outside UnityEngine types only public fields are copied, so a private
				// [SerializeField] field keeps its constructed value in the copy, whereas Unity's
				// Instantiate copies it too.
				for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				{
					bool engine = t.Namespace == "UnityEngine";
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && (engine || f.IsPublic)) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
				}
			}
			EngineHost.Wake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(g.name) { tag = g.tag };
			c.activeField = g.activeField;
			c.transform.parentField = parent;
			parent?.children.Add(c.transform);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (var comp in g.comps)
				if (!(comp is Transform) && !comp.destroyed) map[comp] = c.Attach((Component)Activator.CreateInstance(comp.GetType(), true));
			foreach (Transform child in g.transform) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
