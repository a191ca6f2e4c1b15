/*
 * Runs one police car that the player can either ram or shoot. Ramming calls hit, which sends the
 * car spinning off the road. Shooting calls Explode, which starts a timed fire sequence in the
 * FinalExplode coroutine, and Update animates whichever state is active. Both paths slow the
 * player through the static CarControl.CarSpeed, and the shot path later restores that slowdown,
 * spends ammo and adds score. ResetCar makes the car drivable again so it can be reused.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class CarPoliseFixed : MonoBehaviour {
	public GameObject PolicLight;
	Vector3 TasadofRotate= new Vector3(0,0,0);
	Vector3 TasadofMovement= new Vector3(0,0,0);
	bool IsCollidable= true;
	bool isInFire;
	float FireStart;
	public ParticleSystem ExplodeParticle;
	public ParticleSystem PlayerGunParticle;
	public GameObject PlayerMuzzle;
	public GameObject PlayerCar;
	int MuzzleSize=1;
	float MuzzleLast;
	[System.NonSerialized]
	public static bool isFirstPoliceExplode= true;
	public virtual void Start () {}
	public virtual void Update () {
		// The light spins 1300 degrees per second about its local z axis in every state.
		PolicLight.transform.Rotate(0,0,Time.deltaTime*1300);
		if(IsCollidable==false||isInFire==true) {
			transform.Rotate(TasadofRotate*Time.deltaTime);
			transform.position+=TasadofMovement*Time.deltaTime;
			// Without fire the drift loses deltaTime of itself each frame, so it fades away
			// gradually: at 60 fps that is about 1.7 percent per frame.
			if(isInFire==false) TasadofMovement-=TasadofMovement*Time.deltaTime;
			if(isInFire==true) {
				// The flash grows by ten times deltaTime of its size each frame and snaps back to
				// a new random size whenever PlayerMuzzleShot runs, once every
				// TankFixed.MuzzleRate seconds.
				PlayerMuzzle.transform.localScale+=PlayerMuzzle.transform.localScale*(Time.deltaTime*10);
				if((Time.time-TankFixed.MuzzleRate)>MuzzleLast) {
					MuzzleLast=Time.time;
					PlayerMuzzleShot();
				}
			}
		}
	}
	public virtual void hit () {
		if(IsCollidable==true) {
			TasadofRotate= new Vector3((-60),Random.Range(-150,150),(0));
			// Sideways drift is random within a tenth of the player speed and forward drift is 1.1
			// times that speed: with CarSpeed 20 this gives x between -2 and 2, y 1 and z 22.
			TasadofMovement= new Vector3((Random.Range(0-CarControl.CarSpeed,CarControl.CarSpeed))/10,1,CarControl.CarSpeed*1.1f);
			CarControl.CarSpeed*=0.8f;
			IsCollidable=false;
			gameObject.collider.enabled=false;
		}
	}
	public virtual void Explode (float playerX) {
		if(IsCollidable==true) {
			CarControl.CarSpeed*=0.9f;
			// IsCollidable stays true here, so the collider keeps working until FinalExplode turns
			// it off.
			isInFire=true;
			FireStart=Time.time;
			TasadofMovement= new Vector3(0,(0),30);
			StartCoroutine(FinalExplode());
		}
	}
	public virtual void ResetCar (float XXX, float ZZZ) {
		Vector3 pos=transform.position;
		pos.x=XXX;
		pos.y=0.08f;
		pos.z=ZZZ+Random.Range(-1f,1f);
		transform.position=pos;
		IsCollidable=true;
		TasadofRotate= new Vector3(0,0,0);
		TasadofMovement= new Vector3(0,0,0);
		transform.eulerAngles= new Vector3(-90,Random.Range(-180,180),0);
		gameObject.collider.enabled=true;
	}
	public virtual void PlayerMuzzleShot () {
		MuzzleSize=Random.Range(10,15);
		PlayerMuzzle.transform.localScale= new Vector3(MuzzleSize,MuzzleSize,MuzzleSize);
		PlayerMuzzle.transform.eulerAngles= new Vector3(0,0,Random.Range(-180,180));
		PlayerMuzzle.active=true;
	}
	public virtual IEnumerator FinalExplode () {
		((AudioSource)PlayerGunParticle.GetComponent(typeof(AudioSource))).audio.Play();
		PlayerGunParticle.enableEmission=true;
		yield return new WaitForSeconds(TankFixed.FireDuration-0.05f);
		ExplodeParticle.transform.position=transform.position;
		Vector3 explodePos=ExplodeParticle.transform.position;
		explodePos.y=0.08f;
		ExplodeParticle.transform.position=explodePos;
		ExplodeParticle.enableEmission=true;
		((AudioSource)ExplodeParticle.GetComponent(typeof(AudioSource))).audio.Play();
		TasadofMovement.y=-10;
		yield return new WaitForSeconds(0.03f);
		Vector3 pos=transform.position;
		pos.x=50;
		transform.position=pos;
		gameObject.collider.enabled=false;
		// The flag is static, so only the first explosion among all police cars while it is true
		// sets the slow-motion point.
		if((isFirstPoliceExplode==true)) {
			isFirstPoliceExplode=false;
			LevelMenu.SlowMotionZ=PlayerMuzzle.transform.position.z+5;
		}
		yield return new WaitForSeconds(0.03f);
		ExplodeParticle.enableEmission=false;
		isInFire=false;
		PlayerGunParticle.enableEmission=false;
		PlayerMuzzle.active=false;
		CarControl.GunAmmo-=1;
		((CarControl)PlayerCar.GetComponent(typeof(CarControl))).NewScore(130);
		// Dividing by 9 and multiplying by 10 undoes the 0.9 factor from Explode: 20 becomes 18
		// and then 20 again, as long as nothing else changed the speed meanwhile.
		CarControl.CarSpeed=CarControl.CarSpeed/9*10;
	}
	public virtual void Main () {}
}
