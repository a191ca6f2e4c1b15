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

	static Helicopter()
	{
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
		if (MyDeltaTime > 0.1f)
		{
			MyDeltaTime = 0.1f;
		}
		Bal.transform.Rotate(0f, (float)UnityEngine.Random.Range(3000, 9000) * MyDeltaTime, 0f);
		Bal2.transform.Rotate(0f, (float)UnityEngine.Random.Range(3000, 9000) * MyDeltaTime, 0f);
		if (CarPos.transform.position.x > base.transform.position.x)
		{
			Velocity.x = Velocity.x + MyDeltaTime / 8f;
		}
		else
		{
			Velocity.x = Velocity.x - MyDeltaTime / 8f;
		}
		if ((base.transform.position.x - CarPos.transform.position.x) * 20f > base.transform.eulerAngles.y - 180f)
		{
			VelocityRotate.z = VelocityRotate.z + UnityEngine.Time.deltaTime * 15f;
		}
		else
		{
			VelocityRotate.z = VelocityRotate.z - UnityEngine.Time.deltaTime * 15f;
		}
		VelocityRotate.z = VelocityRotate.z + UnityEngine.Random.Range(-0.1f, 0.1f);
		VelocityZ += (CarControl.CarSpeed - VelocityZ) * UnityEngine.Time.deltaTime;
		if (base.transform.position.z < CarPos.transform.position.z + 7f)
		{
			VelocityZ += UnityEngine.Time.deltaTime * 3f;
		}
		if (base.transform.position.z > CarPos.transform.position.z + 7f)
		{
			VelocityZ -= UnityEngine.Time.deltaTime * 3f;
		}
		float z = base.transform.position.z + VelocityZ * UnityEngine.Time.deltaTime;
		UnityEngine.Vector3 position = base.transform.position;
		float z2;
		UnityEngine.Vector3 position2;
		float z3;
		UnityEngine.Vector3 position3;
		float y;
		UnityEngine.Vector3 position4;
		float z4;
		UnityEngine.Vector3 position5;
		position.z = (z2 = z);
		UnityEngine.Transform transform;
		(transform = base.transform).position = (position2 = position);
		base.transform.position = base.transform.position + Velocity * (MyDeltaTime * 100f);
		base.transform.Rotate(VelocityRotate * MyDeltaTime * 100f);
		Velocity -= Velocity * (MyDeltaTime * 2f);
		VelocityRotate -= VelocityRotate * (MyDeltaTime * 10f);
		z = Target.transform.position.z + CarControl.CarSpeed * UnityEngine.Time.deltaTime;
		position2 = Target.transform.position;
		position2.z = (z3 = z);
		Target.transform.position = (position3 = position2);
		if (!IsRocket)
		{
			if (TargetLastTime + 0.3f < UnityEngine.Time.time)
			{
				TargetLastTime = UnityEngine.Time.time;
				TargetPos = CarPos.transform.position;
				TargetSpeed = CarControl.CarSpeed;
			}
			TargetPos.z = TargetPos.z + TargetSpeed * UnityEngine.Time.deltaTime;
			float num = Target.transform.position.x + (TargetPos.x - Target.transform.position.x) * 0.1f;
			position3 = Target.transform.position;
			position3.x = (y = num);
			Target.transform.position = (position4 = position3);
			float num2 = Target.transform.position.z + (TargetPos.z - Target.transform.position.z) * 0.1f;
			position4 = Target.transform.position;
			position4.z = (z4 = num2);
			Target.transform.position = (position5 = position4);
			Target.transform.Rotate(0f, 80f * UnityEngine.Time.deltaTime, 0f);
		}
		else
		{
			Target.transform.Rotate(0f, 700f * UnityEngine.Time.deltaTime, 0f);
		}
		if (RocketLastTime + 3f < UnityEngine.Time.time)
		{
			RocketLastTime = UnityEngine.Time.time;
			IsRocket = true;
			IsRocketLaunched = false;
			RocketHeliParticle.enableEmission = true;
			((UnityEngine.AudioSource)((UnityEngine.Component)RocketHeliParticle).GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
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
			if (Vector3.Distance(Rocket.transform.position, CarPos.transform.position) < 1f)
			{
				((CarControl)CarBase.GetComponent(typeof(CarControl))).NewScore(-90);
				GUI_Life.Life -= 1.5f;
				CarControl.CarJumpSpeed = 3f;
			}
			StartCoroutine_Auto(Explode());
			RocketCount--;
			if (RocketCount == 0)
			{
				IsHeliEnabled = false;
				CameraFllow.CamView = "Normal";
			}
		}
		Rocket.transform.position = Vector3.MoveTowards(Rocket.transform.position, Target.transform.position, UnityEngine.Time.deltaTime * 30f);
		float z5 = Rocket.transform.position.z + TargetSpeed * UnityEngine.Time.deltaTime;
		position5 = Rocket.transform.position;
		position5.z = (z2 = z5);
		Rocket.transform.position = (position = position5);
	}

	public virtual IEnumerator Explode()
	{
		ExplodeParticle.enableEmission = true;
		((UnityEngine.AudioSource)((UnityEngine.Component)ExplodeParticle).GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
		yield return new UnityEngine.WaitForSeconds(0.001f);
		ExplodeParticle.enableEmission = false;
	}

	public virtual void StartHelicopter(int RCount)
	{
		RocketCount = RCount;
		IsHeliEnabled = true;
		int num = -10;
		UnityEngine.Vector3 position = base.transform.position;
		float x;
		UnityEngine.Vector3 position2;
		float x2;
		UnityEngine.Vector3 position3;
		float z;
		UnityEngine.Vector3 position4;
		float y;
		UnityEngine.Vector3 position5;
		position.x = (x = num);
		UnityEngine.Transform transform;
		(transform = base.transform).position = (position2 = position);
		float z2 = CarPos.transform.position.z + 9f;
		position2 = base.transform.position;
		position2.z = (x2 = z2);
		base.transform.position = (position3 = position2);
		VelocityZ = CarControl.CarSpeed;
		CameraFllow.CamView = "Up";
		Target.transform.position = CarPos.transform.position;
		float z3 = Target.transform.position.z + 4f;
		position3 = Target.transform.position;
		position3.z = (z = z3);
		Target.transform.position = (position4 = position3);
		TargetPos = Target.transform.position;
		float x4 = Target.transform.position.x - 3f;
		position4 = Target.transform.position;
		position4.x = (y = x4);
		Target.transform.position = (position5 = position4);
		TargetSpeed = CarControl.CarSpeed;
		IsRocket = false;
		IsRocketLaunched = false;
	}

	public virtual void Main()
	{
	}
}
