/*
 * Moves a traffic car that the player can knock aside. After ResetCar it rolls forward at 2 units
 * per second. After hit it spins, and its drift decays each frame, because the disabled collider
 * marks it as struck.
 */
using UnityEngine;

[System.Serializable]
public partial class CarTasadof : MonoBehaviour {
	Vector3 TasadofRotate= new Vector3(0,0,0);
	Vector3 TasadofMovement= new Vector3(0,0,0);
	bool IsCollidable= true;
	public virtual void Start () {}
	public virtual void Update () {
		transform.position+=TasadofMovement*Time.deltaTime;
		if(gameObject.collider.enabled==false) {
			transform.Rotate(TasadofRotate*Time.deltaTime);
			// The decay runs only while the collider is off, so an undisturbed car keeps its
			// steady 2 units per second.
			TasadofMovement-=TasadofMovement*Time.deltaTime;
		}
	}
	public virtual void hit () {
		TasadofRotate= new Vector3((-60),Random.Range(-150,150),(0));
		TasadofMovement= new Vector3((Random.Range(0-CarControl.CarSpeed,CarControl.CarSpeed))/10,1,CarControl.CarSpeed*1.1f);
		CarControl.CarSpeed*=0.8f;
		gameObject.collider.enabled=false;
	}
	public virtual void ResetCar (float XXX, float ZZZ) {
		Vector3 pos=transform.position;
		pos.x=XXX;
		pos.y=0.08f;
		pos.z=ZZZ;
		transform.position=pos;
		TasadofRotate= new Vector3(0,0,0);
		TasadofMovement= new Vector3(0,0,2);
		transform.eulerAngles= new Vector3(-90,180,0);
		gameObject.collider.enabled=true;
	}
	public virtual void Main () {}
}
