/*
 * Eases this object's local position toward a shared static target each frame; ListType.OnClick
 * moves that target to the clicked button.
 */
using System;
using UnityEngine;

[System.Serializable]public class HSTypeBtnBack : MonoBehaviour
{
	[NonSerialized] public static Vector3 TargetPos;

	public virtual void Start()
	{
		TargetPos = transform.localPosition;
	}

	public virtual void Update()
	{
		// Closes a share of the remaining gap each frame (4 × deltaTime), so the motion slows as
		// it nears the target.
		transform.localPosition += (TargetPos - transform.localPosition) * Time.deltaTime * 4;
	}
}
