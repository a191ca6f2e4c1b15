/*
 * Once hit, the object spins about z, drifts up and forward and shrinks toward zero. ResetSikka
 * puts it back in place so it can be hit again.
 */
using System;
using UnityEngine;

[Serializable]
public class Sikka : MonoBehaviour
{
	private Vector3 TasadofRotate = new Vector3(0, 0, 0);

	private Vector3 TasadofMovement = new Vector3(0, 0, 0);

	private Vector3 TasadofScale = new Vector3(0, 0, 0);

	private bool IsCollidable = true;

	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (!IsCollidable)
		{
			// Rising 2 units per second from the reset height of 0.2, it stops animating after
			// about 0.9 seconds.
			if (transform.position.y < 2)
			{
				transform.Rotate(TasadofRotate * Time.deltaTime);
				transform.position = transform.position + TasadofMovement * Time.deltaTime;
				// Each frame the scale moves 4*deltaTime of the way to zero; at deltaTime 0.02
				// that is 8% per frame.
				transform.localScale = transform.localScale + (new Vector3(0, 0, 0) - transform.localScale) * Time.deltaTime * 4;
			}
		}
	}

	public virtual void hit(float playerX)
	{
		// Repeated hits are ignored until ResetSikka runs.
		if (IsCollidable)
		{
			TasadofRotate = new Vector3(0, 0, 1600);
			// Forward speed is fixed at hit time as 80% of the car's speed.
			TasadofMovement = new Vector3(0, 2, CarControl.CarSpeed * 0.8f);
			IsCollidable = false;
			collider.enabled = false;
		}
	}

	public virtual void ResetSikka(float XXX, float ZZZ)
	{
		transform.position = transform.position with { x = XXX };
		transform.position = transform.position with { y = 0.2f };
		transform.position = transform.position with { z = ZZZ };
		IsCollidable = true;
		TasadofRotate = new Vector3(0, 0, 0);
		TasadofMovement = new Vector3(0, 0, 0);
		TasadofScale = new Vector3(0, 0, 0);
		transform.eulerAngles = new Vector3(270, 180, 0);
		transform.localScale = new Vector3(1, 1, 1);
		collider.enabled = true;
	}
}
