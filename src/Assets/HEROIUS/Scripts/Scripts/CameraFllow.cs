/*
 * Moves the camera each frame toward one of three anchor objects chosen by the static `CamView`:
 * "Up", "Back", or `ViewNormal` for any other value. Other scripts set `CamView`, for example
 * `CarPolise`. On z the camera first drifts at a smoothed copy of `CarControl.CarSpeed`, then is
 * clamped to between 2 behind and 1 ahead of the anchor, then eases toward it. Then x and y ease
 * toward the anchor, rotation slerps, and a random shake scaled by speed is added.
 */
using UnityEngine;

[System.Serializable]
public class CameraFllow : MonoBehaviour  {
	public GameObject ViewNormal;
	public GameObject ViewUp;
	public GameObject ViewBack;
	
	Vector3 Velocity=Vector3.zero;
	float VelocityZ;
	float MyDeltaTime;
	
	[System.NonSerialized]
	public static string CamView="Normal";
	
	Transform CamTargetPos;
	// Use this for initialization
	public virtual void Start () {
		transform.position=ViewNormal.transform.position;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Capping the frame time at 0.1 s keeps the easing weights at or below 0.2 and 0.4, so a
		// slow frame cannot overshoot.
		MyDeltaTime=Time.deltaTime;
		if(MyDeltaTime>0.1f)
			MyDeltaTime=0.1f;
		
		CamTargetPos=ViewNormal.transform;
		if(CamView=="Up")
			CamTargetPos=ViewUp.transform;
		else  if(CamView=="Back")
			CamTargetPos=ViewBack.transform;
		
		// Eases toward the car speed at a rate of 2 per second: with speed 30, a value of 0 and a
		// step of 0.1 it becomes 6.
		VelocityZ=VelocityZ+(((CarControl.CarSpeed-VelocityZ))*MyDeltaTime*2);
		{
			float newZ=transform.position.z+VelocityZ*Time.deltaTime;
			Vector3 pos=transform.position;
			pos.z=newZ;
			transform.position=pos;
		}
		
		// The clamp runs before the easing below, so the camera never lags more than 2 units or
		// leads by more than 1.
		if(transform.position.z<CamTargetPos.position.z-2){
			{
				float newZ=CamTargetPos.position.z-2;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
		}
		if(transform.position.z>CamTargetPos.position.z+1){
			{
				float newZ=CamTargetPos.position.z+1;
				Vector3 pos=transform.position;
				pos.z=newZ;
				transform.position=pos;
			}
		}
		
		{
			{
				float newX=transform.position.x+((((CamTargetPos.position.x-transform.position.x)))*((MyDeltaTime*2)));
				Vector3 pos=transform.position;
				pos.x=newX;
				transform.position=pos;
			}
		}
		{
			float newY=transform.position.y+((((CamTargetPos.position.y-transform.position.y)))*((MyDeltaTime*2)));
			Vector3 pos=transform.position;
			pos.y=newY;
			transform.position=pos;
		}
 		{
			// z eases at twice the rate of x and y.
			float newZ=transform.position.z+((((CamTargetPos.position.z-transform.position.z)))*((MyDeltaTime*4)));
			Vector3 pos=transform.position;
			pos.z=newZ;
			transform.position=pos;
		}
		
		transform.rotation=Quaternion.Slerp(transform.rotation, CamTargetPos.rotation, Time.deltaTime*2);
		
		
		
		{
			{
				// The shake is a random value in ±CarSpeed·dt/40. At speed 40 and dt 0.02 that is
				// up to ±0.02 per axis, and it is zero when the car stands still.
				float newX=transform.position.x+(((Random.Range(0-CarControl.CarSpeed,CarControl.CarSpeed)*MyDeltaTime))/40f);
				Vector3 pos=transform.position;
				pos.x=newX;
				transform.position=pos;
			}
		}
		{
			float newY=transform.position.y+(((Random.Range(0-CarControl.CarSpeed,CarControl.CarSpeed)*MyDeltaTime))/40f);
			Vector3 pos=transform.position;
			pos.y=newY;
			transform.position=pos;
		}
	}
}
