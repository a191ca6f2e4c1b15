/*
 * Picking up the shield spawns a shield particle just ahead of the pickup, moves the pickup out of
 * play and sets the car's shield timer.
 */
using System;
using UnityEngine;

[Serializable]
public class PickUp_Shield : MonoBehaviour
{
	public ParticleSystem ShieldParticle;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Pick()
	{
		Quaternion particleRotation = transform.rotation;
		particleRotation.eulerAngles = particleRotation.eulerAngles with { x = 180 };
		Vector3 particlePosition = transform.position;
		particlePosition.z += 1.3f;
		Instantiate(ShieldParticle, particlePosition, particleRotation);
		// Shifting z back by 10 removes the pickup from play without destroying it.
		transform.position = transform.position with { z = transform.position.z - 10 };
		CarControl.PU_ShieldTime = 10;
	}
}
