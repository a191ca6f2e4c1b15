/*
 * Picking up the turbo spawns a turbo particle, moves the pickup out of play and adds 10 to the
 * shared car speed. For one second it turns on the car's turbo emission and doubles the flare's
 * scale, then restores both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PickUp_Speed : MonoBehaviour
{
	public ParticleSystem TurboParticle;

	public ParticleSystem CarTurboParticle;

	public GameObject HFlare;

	private Vector3 FlareScale = new Vector3(0.1341976f, 1, 0.02092732f);

	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	/// <summary>
	/// This is an iterator, so its body runs only when it is started as a coroutine; a plain call
	/// runs nothing.
	/// </summary>
	public virtual IEnumerator Pick()
	{
		Quaternion ParticleRotation = transform.rotation;
		ParticleRotation.eulerAngles = ParticleRotation.eulerAngles with { x = 180 };
		Instantiate(TurboParticle, transform.position, ParticleRotation);
		transform.position = transform.position with { z = transform.position.z - 10 };
		CarControl.CarSpeed += 10;
		CarTurboParticle.enableEmission = true;
		// Scaling from the stored base value keeps the later restore exact, even if Pick runs
		// again before the second ends.
		HFlare.transform.localScale = FlareScale * 2;
		yield return new WaitForSeconds(1);
		CarTurboParticle.enableEmission = false;
		HFlare.transform.localScale = FlareScale;
	}
}
