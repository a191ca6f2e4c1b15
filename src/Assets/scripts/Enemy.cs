/*
 * Runs a ground enemy that watches the player through three raycasts. While it sees the player it
 * turns toward them, closes in and fires, and after losing sight it keeps strafing for a short
 * while. Firing is a fire particle and a sound that are switched on and off. It hovers by pushing
 * itself up when near the ground, and it is destroyed, bouncing the player upward, when the player
 * lands on it from above.
 */
using UnityEngine;

[System.Serializable]
public partial class Enemy : MonoBehaviour {
	public GameObject Player;
	public ParticleSystem Fire;
	float LastSeen;
	float LastSeenR;
	float LastSeenL;
	float VisibleDist= 30f;
	Vector3 LastPos= new Vector3(0,0,0);
	bool EnemyEnable= true;
	int RotationSpeed=5;
	public GameObject ExplosionParticle;
	public virtual void Start () {}
	public virtual void Update () {
		Debug.Log("Enemy");
		float Dist=Vector3.Distance(transform.position,Player.transform.position);
		if(EnemyEnable==true) {
			RaycastHit hit=new RaycastHit();
			bool seen= false;
			Vector3 dir=Player.transform.position-transform.position;
			if(Physics.Raycast(transform.position,dir,out hit,VisibleDist)) {
				if(hit.collider.gameObject.tag=="Player") {
					seen=true;
					LastPos=Player.transform.position;
					LastSeen=Time.time;
				}
			}
			// The side rays start one unit to each side, so the enemy can tell which flank last
			// had a clear line to the player.
			Vector3 right=transform.position+transform.right*1;
			if(Physics.Raycast(right,Player.transform.position-right,out hit,VisibleDist)) {
				if(hit.collider.gameObject.tag=="Player") {
					LastSeenR=Time.time;
					LastPos=Player.transform.position;
				}
			}
			Vector3 left=transform.position+transform.right*(-1);
			if(Physics.Raycast(left,Player.transform.position-left,out hit,VisibleDist)) {
				if(hit.collider.gameObject.tag=="Player") {
					LastSeenL=Time.time;
					LastPos=Player.transform.position;
				}
			}
			Quaternion lookAtRotation=Quaternion.LookRotation(Player.transform.position-transform.position,Vector3.up);
			if((Dist<VisibleDist)==true) {
				transform.rotation=Quaternion.Slerp(transform.rotation,lookAtRotation,Time.deltaTime*RotationSpeed);
				if((seen==true)) {
					// With VisibleDist 30 it advances at 3 units per second beyond 7.5, backs off
					// at 1 unit per second inside 6, and holds its place between those distances.
					if((Dist>VisibleDist/4)) transform.position+=transform.forward*Time.deltaTime*3;
					else if((Dist<(VisibleDist/5))) transform.position+=transform.forward*Time.deltaTime*(-1);
					LastSeen=Time.time;
					Fire.enableEmission=true;
					if(audio.isPlaying==false) audio.Play();
				}
				else if((LastSeen+6>Time.time)) if((LastSeenR>LastSeenL)) {
					// For 6 seconds after the centre ray last saw the player, it strafes at 2
					// units per second toward the side whose ray saw them more recently. If both
					// times are equal, it goes left.
					if((Dist>VisibleDist/4)) transform.position+=transform.forward*Time.deltaTime*1;
					transform.position+=transform.right*Time.deltaTime*2;
					Fire.enableEmission=true;
					if(audio.isPlaying==false) audio.Play();
				}
				else {
					if((Dist>VisibleDist/4)) transform.position+=transform.forward*Time.deltaTime*1;
					transform.position+=transform.right*Time.deltaTime*(-1)*2;
					Fire.enableEmission=true;
					if(audio.isPlaying==false) audio.Play();
				}
				else Fire.enableEmission=false;
			}
			else Fire.enableEmission=false;
			Vector3 down= new Vector3(0,-1,0);
			// Any hit within 1.3 units below adds an upward force, which keeps the body hovering.
			if(Physics.Raycast(transform.position,down,out hit,1.3f)) {
				rigidbody.AddForce(new Vector3(0,15,0));
			}
		}
		else if((Dist<VisibleDist/3)) EnemyEnable=true;
		if((Player.transform.position.y>transform.position.y+1.5f&&Dist<3)) {
			Object.Instantiate(ExplosionParticle,transform.position,transform.rotation);
			// Vertical velocity is cleared first, so the bounce force gives the same lift however
			// fast the player was falling.
			Vector3 velocity=((Rigidbody)Player.GetComponent(typeof(Rigidbody))).rigidbody.velocity;
			velocity.y=0;
			((Rigidbody)Player.GetComponent(typeof(Rigidbody))).rigidbody.velocity=velocity;
			((Rigidbody)Player.GetComponent(typeof(Rigidbody))).rigidbody.AddForce(new Vector3(0,150,0));
			Object.Destroy(gameObject);
		}
	}
	public virtual void Main () {}
}
