// Stand-in for the Unity engine's Transform (UnityEngine): parent and children, local and world
// position and rotation, scale, Rotate and LookAt. A parent's scale does not reach its children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Transform hierarchy for the scripts: local values are stored, and world position and
	/// rotation are derived through the parent chain.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Transform parent => parentTransform;
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// Keeps the local values; a root object taken under a parent leaves the scene's roots.
		public void SetParent(Transform newParent)
		{
			// Unity's one-argument SetParent keeps the world position and changes the local
			// values; this stub keeps the local ones, so the object moves with its new parent.
			if (parentTransform != null) { parentTransform.children.Remove(this); }
			else { Engine.Roots.Remove(gameObject); }
			parentTransform = newParent;
			if (newParent != null) { newParent.children.Add(this); }
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) { localRotation = localRotation * Quaternion.Euler(eulers); }
			else { rotation = Quaternion.Euler(eulers) * rotation; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

		public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);
		public void LookAt(Transform target) => LookAt(target, Vector3.up);
	}
}
