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
	string PolicStatus="Disable";
	float TargetX;
	float TimeOfLastSpeed;
	
	int PoliceViewRange=15;
	float PolicMoveDir;
	
	int PolicLife=3;
	float PolicDuration=3;
	float PolicStartTime=3;
	
	Vector3 PolicOldPos=new Vector3((float)0,(float)0, (float)0);
	Vector3 PlayerOldPos=new Vector3((float)0,(float)0, (float)0);
	
	float LastShot;
	Vector3 MuzzleScale=new Vector3((float)0.03, (float)0.03, (float)0.03);
	
	// Use this for initialization
	public virtual void Start () {
		Mask_AllCars=1280;
	}
	
	float LSpace=(float)200;
	float RSpace=(float)200;
	
	int Mask_AllCars;
	
	// Update is called once per frame
	public virtual void Update () {
		if(PolicStatus=="Enable"){
			PolicLight.transform.Rotate((float)0,(float)0,Time.deltaTime*1300);
			PolicZSpeed=PolicZSpeed+((((CarControl.CarSpeed-PolicZSpeed)))/((float)40));
			
			
			if(TimeOfLastSpeed+((float)0.5)<Time.time){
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
		
			
			if(PolicZSpeedInUse>((float)PolicZSpeed))
				PolicZSpeedInUse=PolicZSpeedInUse-(Time.deltaTime*20);
			else
				PolicZSpeedInUse=PolicZSpeedInUse+(Time.deltaTime*20);
			
			{
				float newZ=transform.position.z+PolicZSpeedInUse*Time.deltaTime;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
			
			if(transform.position.z<CarPos.transform.position.z-10){
				{
					float newZ=CarPos.transform.position.z-10;
					Vector3 pos=transform.position;
					pos.z=newZ;
					transform.position=pos;
				}
			}
			
			if(transform.position.z<CarPos.transform.position.z-((float)0.5)){
				if(transform.position.x<CarPos.transform.position.x-((float)0.05))
					PolicMoveDir=1;
				else if(transform.position.x>CarPos.transform.position.x+((float)0.05))
					PolicMoveDir=-1;
			}else{
				PolicMoveDir=(float)0;
			}
			
			LSpace=(float)200;
			RayPos=transform.position;
			RayPos.x=RayPos.x-((float)0.2);
			RayPos.z=RayPos.z-((float)0.4);
			if (Physics.Raycast(RayPos, new Vector3((float)0, (float)0, (float)1), out hitL,(float)PoliceViewRange,Mask_AllCars))
				if(hitL.collider.tag=="Car" || hitL.collider.tag=="Tank"){
					
					LSpace=hitL.distance;
					
					if(LSpace<((float)1.2)){
						((AudioSource)PolicLight.GetComponent(typeof(AudioSource))).audio.Play();
						PolicLife--;
	
						((CarTasadof)hitL.collider.gameObject.GetComponent(typeof(CarTasadof))).hit();
					}
				}
			RSpace=(float)200;
			RayPos=transform.position;
			RayPos.x=RayPos.x+((float)0.35);
			RayPos.z=RayPos.z-((float)0.4);
			if (Physics.Raycast(RayPos, new Vector3((float)0, (float)0, (float)1), out hitR,(float)PoliceViewRange,Mask_AllCars))
				if(hitR.collider.tag=="Car" || hitR.collider.tag=="Tank"){
					RSpace=hitR.distance;
					
					if(RSpace<((float)1.2)){
						((AudioSource)PolicLight.GetComponent(typeof(AudioSource))).audio.Play();
						PolicLife--;
						
						((CarTasadof)hitR.collider.gameObject.GetComponent(typeof(CarTasadof))).hit();
					}
				}
			
			
			if(PolicLife<=0 || PolicStartTime+PolicDuration<Time.time)
			{
				LevelMenu.SlowMotionZ=transform.position.z+(float)1;
				PolicStatus="Disable";
				CameraFllow.CamView="Normal";
			}
			
			if(LSpace<RSpace && LSpace<PoliceViewRange)
				PolicMoveDir=(float)3;
			
			if(RSpace<LSpace && RSpace<PoliceViewRange)
				PolicMoveDir=(-3);
			
			
			PolicXSpeed=PolicXSpeed+(20*Time.deltaTime*PolicMoveDir);
			PolicXSpeed=PolicXSpeed*((float)0.9);
			
			{
				float newX=transform.position.x+PolicXSpeed*Time.deltaTime;
				Vector3 pos=transform.position;
				pos.x=newX;
				transform.position=pos;
			}
			
			{
				float shadowX=transform.position.x+((float)0.15);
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
				
			if(Mathf.Abs(transform.position.z+1-CarPos.transform.position.z)<((float)2) &&
				Mathf.Abs(transform.position.x-CarPos.transform.position.x)<((float)1.2)){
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
					
					if(LastShot+((float)0.08)<Time.time)
					{				
						LastShot=Time.time;
						GUI_Life.Life-= (float)0.01;
						
						StartCoroutine_Auto(MuzzleShot());
					}
					
					Muzzle.transform.localScale=MuzzleScale;
					MuzzleScale=MuzzleScale*300*Time.deltaTime;
				}else{
					((AudioSource)Tirbar.GetComponent(typeof(AudioSource))).audio.Stop();
				}
		}
	}
	
	public virtual IEnumerator  MuzzleShot (){
		Muzzle.transform.Rotate((float)0,(float)Random.Range(0,180), (float)0);
		Muzzle.renderer.enabled=true;
		MuzzleScale=new Vector3((float)0.01, (float)0.01, (float)0.01);
		Muzzle.transform.localScale=MuzzleScale;
		yield return new WaitForSeconds((float)0.03);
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
			
			ZSpeedNesbat=(transform.position.z-PolicOldPos.z)/(PlayerPos.z-PlayerOldPos.z);
			
			if(Mathf.Abs(transform.position.z-PlayerPos.z)<((float)1))
				if(Mathf.Abs(transform.position.x-CarPos.transform.position.x)<((float)0.7))
				{
					if(Mathf.Abs(PolicOldPos.x-PlayerOldPos.x)<((float)0.5)){
						PolicZSpeed=PolicZSpeed/ZSpeedNesbat/ZSpeedNesbat;
						CarControl.CarSpeed=CarControl.CarSpeed*ZSpeedNesbat*ZSpeedNesbat;
					}
					
					if(Mathf.Abs(PolicOldPos.z-PlayerOldPos.z)<((float)0.8)){
						{
							CarsCenter=((transform.position+CarPos.transform.position))/((float)2);
							if(PolicOldPos.x<PlayerOldPos.x){
								PolicXSpeed=-1;
								float policeX=CarsCenter.x-((float)0.35);
								Vector3 policePos=transform.position;policePos.x=policeX;
								transform.position=policePos;
								
								float playerX=CarsCenter.x+((float)0.35);
								Vector3 playerCarPos=CarPos.transform.position;playerCarPos.x=playerX;
								CarPos.transform.position=playerCarPos;
								
							}else{
								PolicXSpeed=1;
								
								float policeX=CarsCenter.x+((float)0.35);
								Vector3 policePos=transform.position;policePos.x=policeX;
								transform.position=policePos;
								
								float playerX=CarsCenter.x-((float)0.35);
								Vector3 playerCarPos=CarPos.transform.position;playerCarPos.x=playerX;
								CarPos.transform.position=playerCarPos;
								
							}
						}
					}
				}
			
			PolicOldPos=transform.position;
			PlayerOldPos=CarPos.transform.position;
		}
	}
		
	
	
	public virtual void StartPolice (int PLife,int PDuration){
		if(PolicStatus=="Disable"){
			PolicZSpeed=CarControl.CarSpeed*1;
			PolicZSpeedInUse=(float)PolicZSpeed;
			
			{
				float newZ=CarPos.transform.position.z-8;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
			{
				int newX=((int)0);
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
