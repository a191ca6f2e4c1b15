/*
 * Runs a police car that, after `StartPolice`, chases `CarPos` along z and steers in x. Two
 * forward raycasts make it dodge traffic, and it drains `GUI_Life.Life` while it drives alongside
 * the player. `Update` drives the movement and `LateUpdate` resolves contact with the player's
 * car; both do nothing unless `PolicStatus` is "Enable". The chase ends when `PolicLife` reaches
 * zero or the duration has passed. Ending sets `LevelMenu.SlowMotionZ` and sets the camera view
 * back to "Normal", undoing the "Back" view that `StartPolice` sets.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarPolise : MonoBehaviour  {
	
	public GameObject CarPos;
	public GameObject PolicLight;
	public GameObject Shadow;
	public GameObject Tirbar;
	public GameObject Muzzle;

	
	Vector3 CarsCenter;
	float PolicZSpeed;
	float PolicZSpeedInUse;
	float PolicXSpeed;
	/// <summary>
	/// Only the values "Enable" and "Disable" are used; `StartPolice` does nothing unless the value
	/// is "Disable".
	/// </summary>
	string PolicStatus="Disable";
	float TargetX;
	float TimeOfLastSpeed;
	
	/// <summary>
	/// The length of each ray and the distance under which a seen car causes a dodge.
	/// </summary>
	int PoliceViewRange=15;
	float PolicMoveDir;
	
	/// <summary>
	/// These defaults are overwritten by `StartPolice`.
	/// </summary>
	int PolicLife=3;
	float PolicDuration=3;
	float PolicStartTime=3;
	
	/// <summary>
	/// Positions from the last frame, used by `LateUpdate` to compare how far each car moved.
	/// </summary>
	Vector3 PolicOldPos=new Vector3(0f,0f, 0f);
	Vector3 PlayerOldPos=new Vector3(0f,0f, 0f);
	
	float LastShot;
	Vector3 MuzzleScale=new Vector3(0.03f, 0.03f, 0.03f);
	
	// Use this for initialization
	public virtual void Start () {
		Mask_AllCars=1280;
	}
	
	/// <summary>
	/// 200 means no car was seen this frame; the raycasts below lower it to the hit distance.
	/// </summary>
	float LSpace=200f;
	float RSpace=200f;
	
	int Mask_AllCars;
	
	// Update is called once per frame
	public virtual void Update () {
		if(PolicStatus=="Enable"){
			PolicLight.transform.Rotate(0f,0f,Time.deltaTime*1300);
			// The target speed closes 1/40 of its gap to the player's speed each frame.
			PolicZSpeed=PolicZSpeed+((((CarControl.CarSpeed-PolicZSpeed)))/40f);
			
			
			// Twice a second a random push depends on the gap: more than 5 behind gives a large
			// boost, 3 to 5 behind a smaller one, ahead a large cut, less than 2.5 behind a small
			// cut, and 2.5 to 3 behind a fixed +dt·50.
			if(TimeOfLastSpeed+0.5f<Time.time){
				TimeOfLastSpeed=Time.time;
				
				if(transform.position.z<CarPos.transform.position.z-5)
					PolicZSpeed=PolicZSpeed+(Time.deltaTime*Random.Range(CarControl.CarSpeed*5,CarControl.CarSpeed*15));
				else if(transform.position.z<CarPos.transform.position.z-3)
					PolicZSpeed=PolicZSpeed+(Time.deltaTime*Random.Range(CarControl.CarSpeed*3,CarControl.CarSpeed*10));
				else if(transform.position.z>CarPos.transform.position.z)
					PolicZSpeed=PolicZSpeed-(Time.deltaTime*Random.Range(CarControl.CarSpeed*5,CarControl.CarSpeed*8));
				else if(transform.position.z>CarPos.transform.position.z-2.5)
					PolicZSpeed=PolicZSpeed-(Time.deltaTime*Random.Range(CarControl.CarSpeed*2,CarControl.CarSpeed*4));
				else
					PolicZSpeed=PolicZSpeed+(Time.deltaTime*50);
				
				
				if(PolicZSpeed>45)
					PolicZSpeed=45;
			}
		
			
			// The speed actually used moves toward the target at 20 units per second, which limits
			// how fast the car can speed up or slow down.
			if(PolicZSpeedInUse>PolicZSpeed)
				PolicZSpeedInUse=PolicZSpeedInUse-(Time.deltaTime*20);
			else
				PolicZSpeedInUse=PolicZSpeedInUse+(Time.deltaTime*20);
			
			{
				float newZ=transform.position.z+PolicZSpeedInUse*Time.deltaTime;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
			
			// The car is never left more than 10 units behind the player.
			if(transform.position.z<CarPos.transform.position.z-10){
				{
					float newZ=CarPos.transform.position.z-10;
					Vector3 pos=transform.position;
					pos.z=newZ;
					transform.position=pos;
				}
			}
			
			// It steers toward the player's x only while more than 0.5 behind, with a 0.05 dead
			// zone; closer than that it gets no steering.
			if(transform.position.z<CarPos.transform.position.z-0.5f){
				if(transform.position.x<CarPos.transform.position.x-0.05f)
					PolicMoveDir=1;
				else if(transform.position.x>CarPos.transform.position.x+0.05f)
					PolicMoveDir=-1;
			}else{
				PolicMoveDir=0f;
			}
			
			LSpace=200f;
			// The left ray starts 0.2 to the left and the right ray 0.35 to the right, both 0.4
			// back, and both point along +z.
			RayPos=transform.position;
			RayPos.x=RayPos.x-0.2f;
			RayPos.z=RayPos.z-0.4f;
			if (Physics.Raycast(RayPos, new Vector3(0f, 0f, 1f), out hitL,PoliceViewRange,Mask_AllCars))
				if(hitL.collider.tag=="Car" || hitL.collider.tag=="Tank"){
					
					LSpace=hitL.distance;
					
					// A hit closer than 1.2 counts as a crash: the siren sound plays, a life is
					// lost and the other car's `CarTasadof.hit` is called. This repeats on each
					// frame the car stays that close.
					if(LSpace<1.2f){
						((AudioSource)PolicLight.GetComponent(typeof(AudioSource))).audio.Play();
						PolicLife--;
	
						((CarTasadof)hitL.collider.gameObject.GetComponent(typeof(CarTasadof))).hit();
					}
				}
			RSpace=200f;
			RayPos=transform.position;
			RayPos.x=RayPos.x+0.35f;
			RayPos.z=RayPos.z-0.4f;
			if (Physics.Raycast(RayPos, new Vector3(0f, 0f, 1f), out hitR,PoliceViewRange,Mask_AllCars))
				if(hitR.collider.tag=="Car" || hitR.collider.tag=="Tank"){
					RSpace=hitR.distance;
					
					if(RSpace<1.2f){
						((AudioSource)PolicLight.GetComponent(typeof(AudioSource))).audio.Play();
						PolicLife--;
						
						((CarTasadof)hitR.collider.gameObject.GetComponent(typeof(CarTasadof))).hit();
					}
				}
			
			
			// The chase ends without moving the car; `SlowMotionZ` is set 1 unit ahead of it.
			if(PolicLife<=0 || PolicStartTime+PolicDuration<Time.time)
			{
				LevelMenu.SlowMotionZ=transform.position.z+1f;
				PolicStatus="Disable";
				CameraFllow.CamView="Normal";
			}
			
			// Dodging overrides the steering from above: the nearer hit decides the way, +3 or -3.
			// Equal distances leave the steering as it was.
			if(LSpace<RSpace && LSpace<PoliceViewRange)
				PolicMoveDir=3f;
			
			if(RSpace<LSpace && RSpace<PoliceViewRange)
				PolicMoveDir=(-3);
			
			
			// The input is added over time and damped by 0.9 each frame, so x speed settles
			// instead of growing without end.
			PolicXSpeed=PolicXSpeed+(20*Time.deltaTime*PolicMoveDir);
			PolicXSpeed=PolicXSpeed*0.9f;
			
			{
				float newX=transform.position.x+PolicXSpeed*Time.deltaTime;
				Vector3 pos=transform.position;
				pos.x=newX;
				transform.position=pos;
			}
			
			{
				float shadowX=transform.position.x+0.15f;
				Vector3 shadowPos=Shadow.transform.position;
				shadowPos.x=shadowX;
				Shadow.transform.position=shadowPos;
			}
			{
				float shadowZ=transform.position.z;
				Vector3 shadowPos=Shadow.transform.position;
				shadowPos.z=shadowZ;
				Shadow.transform.position=shadowPos;
			}
				
			// Counts as alongside when the police z plus 1 is within 2 of the player's z and x is
			// within 1.2. The turret turns along the line between the two cars, with its x angle
			// zeroed.
			if(Mathf.Abs(transform.position.z+1-CarPos.transform.position.z)<2f &&
				Mathf.Abs(transform.position.x-CarPos.transform.position.x)<1.2f){
					if(!((AudioSource)Tirbar.GetComponent(typeof(AudioSource))).audio.isPlaying)
						((AudioSource)Tirbar.GetComponent(typeof(AudioSource))).audio.Play();
					
					Tirbar.transform.rotation=Quaternion.LookRotation(Tirbar.transform.position-CarPos.transform.position,Vector3.up);
					{
						int angleX=0;
						Quaternion rot=Tirbar.transform.rotation;
						Vector3 angles=rot.eulerAngles;
						angles.x=angleX;
						rot.eulerAngles=angles;
						Tirbar.transform.rotation=rot;
					}
					
					// One shot every 0.08 s, each taking 0.01 life: about 12 shots, or 0.12, per
					// second alongside.
					if(LastShot+0.08f<Time.time)
					{				
						LastShot=Time.time;
						GUI_Life.Life-= 0.01f;
						
						StartCoroutine_Auto(MuzzleShot());
					}
					
					Muzzle.transform.localScale=MuzzleScale;
					MuzzleScale=MuzzleScale*300*Time.deltaTime;
				}else{
					((AudioSource)Tirbar.GetComponent(typeof(AudioSource))).audio.Stop();
				}
		}
	}
	
	/// <summary>
	/// Shows the flash for 0.03 s at a random yaw, after setting its scale to 0.01.
	/// </summary>
	public virtual IEnumerator  MuzzleShot (){
		Muzzle.transform.Rotate(0f,Random.Range(0,180), 0f);
		Muzzle.renderer.enabled=true;
		MuzzleScale=new Vector3(0.01f, 0.01f, 0.01f);
		Muzzle.transform.localScale=MuzzleScale;
		yield return new WaitForSeconds(0.03f);
		Muzzle.renderer.enabled=false;
	}
	
	RaycastHit hitL;
	Vector3  RayPos;
	RaycastHit hitR;
	
	Vector3 PlayerPos;
	float ZSpeedNesbat;
	public virtual void LateUpdate () {
		if(PolicStatus=="Enable"){
			PlayerPos=CarPos.transform.position;
			
			// Police z movement divided by player z movement over the last frame: 0.6 against 0.5
			// gives 1.2.
			ZSpeedNesbat=(transform.position.z-PolicOldPos.z)/(PlayerPos.z-PlayerOldPos.z);
			
			if(Mathf.Abs(transform.position.z-PlayerPos.z)<1f)
				if(Mathf.Abs(transform.position.x-CarPos.transform.position.x)<0.7f)
				{
					// The two were in the same lane last frame, so this is a hit from behind: with
					// a ratio of 1.2 the police speed is divided by 1.44 and the player's speed is
					// multiplied by 1.44.
					if(Mathf.Abs(PolicOldPos.x-PlayerOldPos.x)<0.5f){
						PolicZSpeed=PolicZSpeed/ZSpeedNesbat/ZSpeedNesbat;
						CarControl.CarSpeed=CarControl.CarSpeed*ZSpeedNesbat*ZSpeedNesbat;
					}
					
					// The two were level last frame, so this is a side hit. Both cars are placed
					// 0.35 to either side of their midpoint, each keeping its side, and the police
					// car is given an x speed away from the player.
					if(Mathf.Abs(PolicOldPos.z-PlayerOldPos.z)<0.8f){
						{
							CarsCenter=((transform.position+CarPos.transform.position))/2f;
							if(PolicOldPos.x<PlayerOldPos.x){
								PolicXSpeed=-1;
								float policeX=CarsCenter.x-0.35f;
								Vector3 policePos=transform.position;policePos.x=policeX;
								transform.position=policePos;
								
								float playerX=CarsCenter.x+0.35f;
								Vector3 playerCarPos=CarPos.transform.position;playerCarPos.x=playerX;
								CarPos.transform.position=playerCarPos;
								
							}else{
								PolicXSpeed=1;
								
								float policeX=CarsCenter.x+0.35f;
								Vector3 policePos=transform.position;policePos.x=policeX;
								transform.position=policePos;
								
								float playerX=CarsCenter.x-0.35f;
								Vector3 playerCarPos=CarPos.transform.position;playerCarPos.x=playerX;
								CarPos.transform.position=playerCarPos;
								
							}
						}
					}
				}
			
			// Positions are stored after the corrections, so the next frame measures only that
			// frame's movement.
			PolicOldPos=transform.position;
			PlayerOldPos=CarPos.transform.position;
		}
	}
		
	
	
	/// <summary>
	/// Does nothing while a chase is running. It places the car 8 behind the player at x = 0 at the
	/// player's speed, then sets the lives, a duration in seconds measured against `Time.time`, and
	/// the camera view "Back".
	/// </summary>
	public virtual void StartPolice (int PLife,int PDuration){
		if(PolicStatus=="Disable"){
			PolicZSpeed=CarControl.CarSpeed*1;
			PolicZSpeedInUse=PolicZSpeed;
			
			{
				float newZ=CarPos.transform.position.z-8;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
			{
				int newX=0;
				Vector3 pos=transform.position;
				pos.x=newX;
				transform.position=pos;
			}
			
			PolicStatus="Enable";
			
 			PolicLife=PLife;
			PolicDuration=PDuration;
			PolicStartTime=Time.time;
			
			CameraFllow.CamView="Back";
		}
	}
}
