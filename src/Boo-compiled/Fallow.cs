using System;

[Serializable]
public class Fallow : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Target;

	public Fallow()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		float x = Target.transform.position.x;
		UnityEngine.Vector3 vector = base.transform.position;
		float x2;
		UnityEngine.Vector3 position;
		float z;
		UnityEngine.Vector3 position2;
		float y;
		UnityEngine.Vector3 position3;
		vector.x = (x2 = x);
		UnityEngine.Transform transform;
		(transform = base.transform).position = (position = vector);
		float y2 = Target.transform.position.y;
		position = base.transform.position;
		position.y = (z = y2);
		base.transform.position = (position2 = position);
		float z3 = Target.transform.position.z;
		position2 = base.transform.position;
		position2.z = (y = z3);
		base.transform.position = (position3 = position2);
	}

	public virtual void Main()
	{
	}
}
