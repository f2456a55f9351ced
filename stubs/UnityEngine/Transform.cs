// Stand-in for Unity's Transform and RectTransform: a hierarchy with sibling order, and world
// positions kept consistent with local ones under parenting (translation and scale; rotation
// is composed but does not move children).
using System.Collections;
using System.Collections.Generic;
using Headless;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// Read-only in this stub, unlike Unity, where localEulerAngles can also be set.
		/// </summary>
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			return Divide(p - position, lossyScale);
		}

		static Vector3 Divide(Vector3 v, Vector3 s)
		{
			return new Vector3(s.x == 0 ? v.x : v.x / s.x, s.y == 0 ? v.y : v.y / s.y, s.z == 0 ? v.z : v.z / s.z);
		}

		/// <summary>
		/// Read-only in this stub, unlike Unity, where setting parent reparents the transform as
		/// SetParent does; here only SetParent changes it.
		/// </summary>
		public Transform parent { get { return _parent; } }

		public Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			var pos = position;
			var rot = rotation;
			var scale = lossyScale;
			Siblings.Remove(this);
			_parent = p;
			Siblings.Add(this);
			if (worldPositionStays)
			{
				localScale = p == null ? scale : Divide(scale, p.lossyScale);
				position = pos;
				rotation = rot;
			}
			Engine.ActiveChanged(gameObject);
		}

		List<Transform> Siblings
		{
			get { return _parent != null ? _parent.children : gameObject.registered ? Engine.roots : new List<Transform>(); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public int GetSiblingIndex()
		{
			return Siblings.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			var list = Siblings;
			list.Remove(this);
			list.Insert(System.Math.Clamp(index, 0, list.Count), this);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
	}
}
