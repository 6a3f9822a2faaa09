// Stand-in for the Unity engine's GameObject (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool activeField = true, prefab, keep;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public bool activeSelf => activeField;
		public bool activeInHierarchy => activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool IsPrefab => transform.root.gameObject.prefab;

		public void SetActive(bool value)
		{
			if (activeField == value) return;
			bool was = activeInHierarchy;
			activeField = value;
			if (!was && activeInHierarchy) EngineHost.Wake(this);
			else if (was && !activeInHierarchy) EngineHost.Sleep(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Like the engine's loading, public List<> fields start as new empty lists.
		public Component AddComponent(Type type)
		{
			var c = Attach((Component)Activator.CreateInstance(type, true));
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			if (c is TextMesh && GetComponent<Renderer>() == null) AddComponent<Renderer>();
			EngineHost.Wake(this);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
		// The old shortcut properties.
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();

		// Active objects of the loaded scene and of DontDestroyOnLoad, never prefabs.
		public static GameObject Find(string name) => EngineHost.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined finds nothing in this stub, giving null here and an empty
		/// array from FindGameObjectsWithTag, whereas Unity throws a UnityException for a tag
		/// missing from its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}
}
