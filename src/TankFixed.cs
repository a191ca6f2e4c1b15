/*
 * Controls an obstacle vehicle that reacts to two kinds of impact from the player. A hit knocks it
 * away using the shared CarControl.CarSpeed, lowers that speed and turns off its collider, after
 * which Update drifts it with decaying velocity. An explosion runs a timed coroutine that plays
 * gun, muzzle and blast effects, moves the vehicle to x = 50, then spends ammo and awards score.
 * ResetCar makes it collidable again so it can be reused.
 */
using System;
using UnityEngine;

[Serializable]
public class TankFixed : MonoBehaviour
{
	private Vector3 TasadofRotate;

	private Vector3 TasadofMovement;

	private bool IsCollidable;

	public GameObject PlayerMuzzle;

	public GameObject PlayerCar;

	private bool isInFire;

	private float FireStart;

	private float MuzzleLast;

	public ParticleSystem ExplodeParticle;

	public ParticleSystem PlayerGunParticle;

	private int MuzzleSize;

	[NonSerialized]
	public static bool isFirstExplode = true;

	[NonSerialized]
	public static float FireDuration = 0.4f;

	[NonSerialized]
	public static float MuzzleRate = 0.07f;

	public TankFixed()
	{
		TasadofRotate = new Vector3(0f, 0f, 0f);
		TasadofMovement = new Vector3(0f, 0f, 0f);
		IsCollidable = true;
		MuzzleSize = 1;
	}

	public void Start()
	{
		isFirstExplode = true;
	}

	public void Update()
	{
		// Intact vehicles stay still; movement applies only after a hit or during the explosion
		// sequence.
		if (!IsCollidable || isInFire)
		{
			transform.position = transform.position + TasadofMovement * Time.deltaTime;
			if (!isInFire)
			{
				// Each frame scales velocity by (1 - deltaTime), so at 0.02 s per frame a speed of
				// 30 becomes 29.4.
				TasadofMovement -= TasadofMovement * Time.deltaTime;
			}
			if (isInFire)
			{
				// The muzzle grows by ten times deltaTime of its own size per frame, which is 20%
				// at 0.02 s per frame.
				PlayerMuzzle.transform.localScale = PlayerMuzzle.transform.localScale + PlayerMuzzle.transform.localScale * (Time.deltaTime * 10f);
				// Each new flash fires once MuzzleRate has passed and resets the scale to a random
				// 10 to 14.
				if (Time.time - MuzzleRate > MuzzleLast)
				{
					MuzzleLast = Time.time;
					PlayerMuzzleShot();
				}
			}
		}
	}

	public void hit(float playerX)
	{
		if (IsCollidable)
		{
			float side = 0.3f;
			// Sends the vehicle sideways away from the player's x.
			if (transform.position.x < playerX)
			{
				side = -0.3f;
			}
			// With CarSpeed 40, sideways speed is 10 to 20 times 0.3 (3 to 6), forward speed is
			// 32, and CarSpeed then falls to 24.
			TasadofMovement = new Vector3(UnityEngine.Random.Range(CarControl.CarSpeed / 4, CarControl.CarSpeed / 2) * side, 0f, CarControl.CarSpeed * 0.8f);
			CarControl.CarSpeed *= 0.6f;
			IsCollidable = false;
			collider.enabled = false;
		}
	}

	public void Explode(float playerX)
	{
		// Ignored once the vehicle has been hit.
		if (IsCollidable)
		{
			CarControl.CarSpeed *= 0.85f;
			isInFire = true;
			FireStart = Time.time;
			TasadofMovement = new Vector3(0f, 0f, 30f);
			StartCoroutine_Auto(FinalExplode());
		}
	}

	public void ResetCar(float XXX, float ZZZ)
	{
		transform.position = new Vector3(XXX, 0.08f, ZZZ);
		IsCollidable = true;
		TasadofMovement = new Vector3(0f, 0f, 0f);
		transform.eulerAngles = new Vector3(-90f, UnityEngine.Random.Range(-180, 180), 0f);
		collider.enabled = true;
	}

	public void PlayerMuzzleShot()
	{
		MuzzleSize = UnityEngine.Random.Range(10, 15);
		PlayerMuzzle.transform.localScale = new Vector3(MuzzleSize, MuzzleSize, MuzzleSize);
		PlayerMuzzle.transform.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(-180, 180));
		PlayerMuzzle.SetActive(true);
	}

	public virtual System.Collections.IEnumerator FinalExplode()
	{
		((AudioSource)PlayerGunParticle.GetComponent(typeof(AudioSource))).audio.Play();
		PlayerGunParticle.enableEmission = true;
		// With the default FireDuration this waits 0.35 s.
		yield return new WaitForSeconds(FireDuration - 0.05f);
		ExplodeParticle.transform.position = transform.position;
		Vector3 explodePos = ExplodeParticle.transform.position;
		explodePos.y = 0.08f;
		ExplodeParticle.transform.position = explodePos;
		ExplodeParticle.enableEmission = true;
		((AudioSource)ExplodeParticle.GetComponent(typeof(AudioSource))).audio.Play();
		TasadofMovement.y = -10f;
		yield return new WaitForSeconds(0.03f);
		Vector3 pos = transform.position;
		pos.x = 50f;
		transform.position = pos;
		collider.enabled = false;
		// isFirstExplode is static and reset in Start, so only the first explosion in a level sets
		// the slow-motion point, 5 units beyond the muzzle.
		if (isFirstExplode)
		{
			isFirstExplode = false;
			LevelMenu.SlowMotionZ = PlayerMuzzle.transform.position.z + 5f;
		}
		yield return new WaitForSeconds(0.03f);
		ExplodeParticle.enableEmission = false;
		isInFire = false;
		PlayerGunParticle.enableEmission = false;
		PlayerMuzzle.SetActive(false);
		// Ammo is spent and 220 points are awarded only after every effect has been turned off.
		CarControl.GunAmmo--;
		((CarControl)PlayerCar.GetComponent(typeof(CarControl))).NewScore(220);
	}
}
