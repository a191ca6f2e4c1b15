/*
 * Flies a helicopter that stays about 7 units ahead of the player car in z and sways toward it in
 * x. Every 3 seconds it fires a rocket at a Target marker that trails the car. A rocket that lands
 * within 1 unit of the car costs score and 1.5 life. StartHelicopter must be called to enable it.
 * After RocketCount rockets it disables itself and sets the camera back to "Normal".
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Helicopter : MonoBehaviour
{
	public UnityEngine.GameObject Bal;

	public UnityEngine.GameObject Bal2;

	public UnityEngine.GameObject CarPos;

	public UnityEngine.GameObject CarBase;

	public UnityEngine.GameObject Target;

	public UnityEngine.GameObject Rocket;

	public UnityEngine.ParticleSystem RocketParticle;

	public UnityEngine.ParticleSystem RocketHeliParticle;

	public UnityEngine.ParticleSystem ExplodeParticle;

	private Vector3 Velocity;

	private float VelocityZ;

	private Vector3 VelocityRotate;

	private float TargetLastTime;

	private Vector3 TargetPos;

	private float TargetSpeed;

	private float RocketLastTime;

	private bool IsRocket;

	private bool IsRocketLaunched;

	private int RocketCount;

	/// <summary>
	/// A static flag, so other scripts can read it. Update does nothing while it is false.
	/// </summary>
	[NonSerialized]
	public static bool IsHeliEnabled;

	private float MyDeltaTime;

	public Helicopter()
	{
		Velocity = new Vector3(0f, 0f, 0f);
		VelocityRotate = new Vector3(0f, 0f, 0f);
		TargetPos = new Vector3(0f, 0f, 0f);
		IsRocketLaunched = true;
		RocketCount = 5;
	}

	public virtual void Start()
	{
		IsHeliEnabled = false;
	}

	public virtual void Update()
	{
		if (!IsHeliEnabled)
		{
			return;
		}
		MyDeltaTime = UnityEngine.Time.deltaTime;
		// Capping at 0.1 stops a long frame from making the sway jump. The z motion and roll push
		// still use the raw deltaTime.
		if (MyDeltaTime > 0.1f)
		{
			MyDeltaTime = 0.1f;
		}
		Bal.transform.Rotate(0f, UnityEngine.Random.Range(3000, 9000) * MyDeltaTime, 0f);
		Bal2.transform.Rotate(0f, UnityEngine.Random.Range(3000, 9000) * MyDeltaTime, 0f);
		if (CarPos.transform.position.x > base.transform.position.x)
		{
			Velocity.x = Velocity.x + MyDeltaTime / 8f;
		}
		else
		{
			Velocity.x = Velocity.x - MyDeltaTime / 8f;
		}
		// Pushes the roll toward a yaw offset of 20 times the x gap, and adds a small random
		// jitter.
		if ((base.transform.position.x - CarPos.transform.position.x) * 20f > base.transform.eulerAngles.y - 180f)
		{
			VelocityRotate.z = VelocityRotate.z + UnityEngine.Time.deltaTime * 15f;
		}
		else
		{
			VelocityRotate.z = VelocityRotate.z - UnityEngine.Time.deltaTime * 15f;
		}
		VelocityRotate.z = VelocityRotate.z + UnityEngine.Random.Range(-0.1f, 0.1f);
		// VelocityZ eases toward the car's speed, with an extra ±3 per second to hold the 7-unit
		// lead.
		VelocityZ += (CarControl.CarSpeed - VelocityZ) * UnityEngine.Time.deltaTime;
		if (base.transform.position.z < CarPos.transform.position.z + 7f)
		{
			VelocityZ += UnityEngine.Time.deltaTime * 3f;
		}
		if (base.transform.position.z > CarPos.transform.position.z + 7f)
		{
			VelocityZ -= UnityEngine.Time.deltaTime * 3f;
		}
		base.transform.position = base.transform.position with { z = base.transform.position.z + VelocityZ * UnityEngine.Time.deltaTime };
		base.transform.position = base.transform.position + Velocity * (MyDeltaTime * 100f);
		base.transform.Rotate(VelocityRotate * MyDeltaTime * 100f);
		// Removes a 2·dt share of velocity each frame; at dt 0.02, 96% is kept. Rotation decays
		// five times faster.
		Velocity -= Velocity * (MyDeltaTime * 2f);
		VelocityRotate -= VelocityRotate * (MyDeltaTime * 10f);
		// The target always advances with the car's current speed.
		Target.transform.position = Target.transform.position with { z = Target.transform.position.z + CarControl.CarSpeed * UnityEngine.Time.deltaTime };
		if (!IsRocket)
		{
			// The car is sampled every 0.3 s and extrapolated at the sampled speed. The target
			// closes 10% of the remaining gap each frame.
			if (TargetLastTime + 0.3f < UnityEngine.Time.time)
			{
				TargetLastTime = UnityEngine.Time.time;
				TargetPos = CarPos.transform.position;
				TargetSpeed = CarControl.CarSpeed;
			}
			TargetPos.z = TargetPos.z + TargetSpeed * UnityEngine.Time.deltaTime;
			Target.transform.position = Target.transform.position with { x = Target.transform.position.x + (TargetPos.x - Target.transform.position.x) * 0.1f, z = Target.transform.position.z + (TargetPos.z - Target.transform.position.z) * 0.1f };
			Target.transform.Rotate(0f, 80f * UnityEngine.Time.deltaTime, 0f);
		}
		else
		{
			Target.transform.Rotate(0f, 700f * UnityEngine.Time.deltaTime, 0f);
		}
		// Starts a firing cycle every 3 s with warm-up particles and sound. 0.7 s later the next
		// block launches the rocket from the helicopter toward the target.
		if (RocketLastTime + 3f < UnityEngine.Time.time)
		{
			RocketLastTime = UnityEngine.Time.time;
			IsRocket = true;
			IsRocketLaunched = false;
			RocketHeliParticle.enableEmission = true;
			((UnityEngine.AudioSource)RocketHeliParticle.GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
		}
		if (RocketLastTime + 0.7f < UnityEngine.Time.time && IsRocket && !IsRocketLaunched)
		{
			IsRocketLaunched = true;
			RocketHeliParticle.enableEmission = false;
			RocketParticle.enableEmission = true;
			Rocket.renderer.enabled = true;
			Rocket.transform.position = base.transform.position;
			Rocket.transform.LookAt(Target.transform.position, Rocket.transform.forward);
		}
		if (Rocket.transform.position.y == Target.transform.position.y && IsRocketLaunched && IsRocket)
		{
			IsRocket = false;
			RocketParticle.enableEmission = false;
			Rocket.renderer.enabled = false;
			// A hit costs 90 score and 1.5 life and sets the car's jump speed to 3.
			if (Vector3.Distance(Rocket.transform.position, CarPos.transform.position) < 1f)
			{
				((CarControl)CarBase.GetComponent(typeof(CarControl))).NewScore(-90);
				GUI_Life.Life -= 1.5f;
				CarControl.CarJumpSpeed = 3f;
			}
			StartCoroutine_Auto(Explode());
			// At zero remaining rockets, the helicopter stops and the camera returns to normal.
			RocketCount--;
			if (RocketCount == 0)
			{
				IsHeliEnabled = false;
				CameraFllow.CamView = "Normal";
			}
		}
		// The rocket moves 30 units per second toward the target, plus z drift at TargetSpeed to
		// keep pace with it.
		Rocket.transform.position = Vector3.MoveTowards(Rocket.transform.position, Target.transform.position, UnityEngine.Time.deltaTime * 30f);
		Rocket.transform.position = Rocket.transform.position with { z = Rocket.transform.position.z + TargetSpeed * UnityEngine.Time.deltaTime };
	}

	/// <summary>
	/// Enables explosion emission and sound, then turns emission off after the shortest wait,
	/// giving a brief burst.
	/// </summary>
	public virtual IEnumerator Explode()
	{
		ExplodeParticle.enableEmission = true;
		((UnityEngine.AudioSource)ExplodeParticle.GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
		yield return new UnityEngine.WaitForSeconds(0.001f);
		ExplodeParticle.enableEmission = false;
	}

	/// <summary>
	/// Places the helicopter at x -10, 9 units ahead of the car, and turns the camera up. The
	/// target starts 4 units ahead and 3 left. TargetPos keeps the unshifted x, so the target
	/// slides back toward the car.
	/// </summary>
	public virtual void StartHelicopter(int RCount)
	{
		RocketCount = RCount;
		IsHeliEnabled = true;
		base.transform.position = base.transform.position with { x = -10, z = CarPos.transform.position.z + 9f };
		VelocityZ = CarControl.CarSpeed;
		CameraFllow.CamView = "Up";
		Target.transform.position = CarPos.transform.position;
		Target.transform.position = Target.transform.position with { z = Target.transform.position.z + 4f };
		TargetPos = Target.transform.position;
		Target.transform.position = Target.transform.position with { x = Target.transform.position.x - 3f };
		TargetSpeed = CarControl.CarSpeed;
		IsRocket = false;
		IsRocketLaunched = false;
	}

	public virtual void Main()
	{
	}
}
