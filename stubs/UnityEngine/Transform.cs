// Stand-in for the Unity engine's Transform (engine not available here).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// A child's world position follows its parent's position, rotation and scale.
		public Vector3 position
		{
			get => parentField == null ? localPosition : parentField.TransformPoint(localPosition);
			set => localPosition = parentField == null ? value : parentField.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentField == null ? localRotation : parentField.rotation * localRotation;
			set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Multiplies scales axis by axis and ignores rotation, whereas Unity derives lossyScale
		/// from the full matrix, so a rotated child under a non-uniformly scaled parent can read
		/// differently there.
		/// </summary>
		public Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);
		public Vector3 up => rotation * Vector3.up;
		public Transform root => parentField == null ? this : parentField.root;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get => parentField;
			set
			{
				if (value == parentField) return;
				bool was = gameObject.activeInHierarchy;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
				if (!was && gameObject.activeInHierarchy) EngineHost.Wake(gameObject);
				else if (was && !gameObject.activeInHierarchy) EngineHost.Sleep(gameObject);
			}
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public bool IsChildOf(Transform t) => this == t || parentField != null && parentField.IsChildOf(t);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
		public new T[] GetComponentsInChildren<T>() =>
			Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.comps).Where(c => !c.destroyed).OfType<T>().ToArray();
	}
}
