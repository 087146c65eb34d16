// Stand-in for the Unity engine: Transform, its parent chain and local/world space.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// keeps the world position and rotation, as Unity does
		public Transform parent
		{
			get => parentTransform;
			set
			{
				// World scale is not kept: localScale stays unchanged, while Unity adjusts it so
				// the world scale holds.
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			parentTransform = value;
			value?.children.Add(this);
		}

		// this transform and all below it, for the host
		public IEnumerable<Transform> Hierarchy()
		{
			yield return this;
			foreach (var c in children.ToArray())
				foreach (var t in c.Hierarchy()) yield return t;
		}

		Vector3 Local(Vector3 p) => localPosition + localRotation * Vector3.Scale(localScale, p);
		Vector3 TransformPoint(Vector3 p) => parentTransform == null ? Local(p) : parentTransform.TransformPoint(Local(p));
		Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = Quaternion.Inverse(localRotation) * ((parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		// in local space
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
