using System;

[Serializable]
public class Fallow : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Target;

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		base.transform.position = base.transform.position with { x = Target.transform.position.x };
		base.transform.position = base.transform.position with { y = Target.transform.position.y };
		base.transform.position = base.transform.position with { z = Target.transform.position.z };
	}

	public virtual void Main()
	{
	}
}
