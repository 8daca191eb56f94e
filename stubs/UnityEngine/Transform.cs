// Stand-in for Unity's Transform: local position, scale and rotation, the parent and the children, lookups by path.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the local values.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform is not null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value is not null)
				{
					value.children.Add(this);
				}
			}
		}

		Vector3 lossyScale
		{
			get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		// World position: the parent's world position plus the parent's world scale times the local one; rotation is ignored.
		public Vector3 position
		{
			get { return parent is null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent is null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parent.lossyScale;
				Vector3 d = value - parent.position;
				localPosition = new Vector3(s.x == 0f ? 0f : d.x / s.x, s.y == 0f ? 0f : d.y / s.y, s.z == 0f ? 0f : d.z / s.z);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// A path of child names separated by '/', inactive children included.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t is null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public void Rotate(Vector3 eulers)
		{
			localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
		}
	}
}
