/*
 * Makes this object copy Target's position every frame.
 */
using System;

[Serializable]
public class Fallow : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Target;

	public virtual void Start()
	{
	}

	/// <summary>
	/// LateUpdate runs after every Update, so Target's new position is already set.
	/// </summary>
	public virtual void LateUpdate()
	{
		base.transform.position = Target.transform.position;
	}

	public virtual void Main()
	{
	}
}
