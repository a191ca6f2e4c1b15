/*
 * Deactivates this object once it falls more than 15 units behind the player car in z.
 */
using System;

[Serializable]
public class Incativator : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject PlayerCar;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (base.transform.position.z + 15f < PlayerCar.transform.position.z)
		{
			base.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
