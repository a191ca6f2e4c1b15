/*
 * Lays road ahead of the player. It moves itself forward in 20-unit steps and places a pooled
 * street piece at each new spot, cycling through six slots for each piece type. The car's z,
 * wrapped into 4000-unit loops, decides the type, and the same steps trigger helicopter and police
 * waves at set intervals. The static CreatedStreetWidth holds the width of the piece placed last.
 */
using UnityEngine;

[System.Serializable]
public partial class StreetCreator : MonoBehaviour {
	public GameObject Car;
	int PoolIndex=1;
	int PoolCount=6;
	int CarLoopPos;
	public GameObject Polic1;
	public GameObject Helicopter1;
	[System.NonSerialized]
	public static float CreatedStreetWidth;
	float PoliceCreationPos=4200;
	float PoliceCreationDuration=20;
	float PoliceCreationLife=0.8f;
	int HelicopterCreationPos= 6200;
	int HelicopterRockets=3;
	public GameObject StreetA1;
	public GameObject StreetA2;
	public GameObject StreetA3;
	public GameObject StreetA4;
	public GameObject StreetA5;
	public GameObject StreetA6;
	public GameObject StreetD1;
	public GameObject StreetD2;
	public GameObject StreetD3;
	public GameObject StreetD4;
	public GameObject StreetD5;
	public GameObject StreetD6;
	public GameObject StreetE1;
	public GameObject StreetE2;
	public GameObject StreetE3;
	public GameObject StreetE4;
	public GameObject StreetE5;
	public GameObject StreetE6;
	public GameObject StreetG1;
	public GameObject StreetG2;
	public GameObject StreetG3;
	public GameObject StreetG4;
	public GameObject StreetG5;
	public GameObject StreetG6;
	public virtual void Start () {
		// The first two A pieces are found by name and placed at the spawner and 20 units ahead,
		// which leaves PoolIndex at 3 for Update.
		GameObject.Find("StreetA" + PoolIndex).transform.position=transform.position;
		PoolIndex++;
		Vector3 pos=transform.position;
		pos.z+=20;
		transform.position=pos;
		GameObject.Find("StreetA" + PoolIndex).transform.position=transform.position;
		PoolIndex++;
	}
	public virtual void Update () {
		// Whenever the spawner is less than 80 units ahead of the car, it steps 20 units forward
		// and fills that spot, at most once per frame.
		if((transform.position.z<Car.transform.position.z+80)) {
			Vector3 pos=transform.position;
			pos.z+=20;
			transform.position=pos;
			// The car's z is brought down into the range up to 4000: for z 9300 this gives 5300
			// and then 1300, which selects the A or D pieces.
			CarLoopPos=(int)(Car.transform.position.z);
			if((CarLoopPos>4000)) CarLoopPos-=4000;
			if((CarLoopPos>4000)) CarLoopPos-=4000;
			if((CarLoopPos>4000)) CarLoopPos-=4000;
			while((CarLoopPos>4000)) CarLoopPos-=4000;
			// Helicopter waves begin past z 6200 and repeat every 3500 units, with one more rocket
			// each time: 3, 4, 5 and so on.
			if((transform.position.z>HelicopterCreationPos)) {
				((Helicopter)Helicopter1.gameObject.GetComponent(typeof(Helicopter))).StartHelicopter(HelicopterRockets);
				HelicopterRockets++;
				HelicopterCreationPos+=3500;
			}
			// Police waves begin past z 4200 and repeat every 3500 units, and each wave's duration
			// argument is 3 larger than the last.
			if((transform.position.z>PoliceCreationPos)) {
				((CarPolise)Polic1.collider.gameObject.GetComponent(typeof(CarPolise))).StartPolice((int)Mathf.Round(PoliceCreationLife),(int)PoliceCreationDuration);
				// The life value is rounded when it is passed on: 0.8, 1.1 and 1.4 give 1, and 1.7
				// gives 2.
				PoliceCreationLife+=0.3f;
				PoliceCreationDuration+=3;
				PoliceCreationPos+=3500;
			}
			if((CarLoopPos<1500)) {
				CreatedStreetWidth=2.5f;
				// Random.Range with integer bounds returns 0 to 9, so nine steps in ten get an A
				// piece and one in ten gets a D piece.
				if((Random.Range(0,10)>0)) {
					if((PoolIndex==1)) {
						StreetA1.transform.position=transform.position;
						StreetA1.active=true;
					}
					if((PoolIndex==2)) {
						StreetA2.transform.position=transform.position;
						StreetA2.active=true;
					}
					if((PoolIndex==3)) {
						StreetA3.transform.position=transform.position;
						StreetA3.active=true;
					}
					if((PoolIndex==4)) {
						StreetA4.transform.position=transform.position;
						StreetA4.active=true;
					}
					if((PoolIndex==5)) {
						StreetA5.transform.position=transform.position;
						StreetA5.active=true;
					}
					if((PoolIndex==6)) {
						StreetA6.transform.position=transform.position;
						StreetA6.active=true;
					}
				}
				else {
					if((PoolIndex==1)) {
						StreetD1.transform.position=transform.position;
						StreetD1.active=true;
					}
					if((PoolIndex==2)) {
						StreetD2.transform.position=transform.position;
						StreetD2.active=true;
					}
					if((PoolIndex==3)) {
						StreetD3.transform.position=transform.position;
						StreetD3.active=true;
					}
					if((PoolIndex==4)) {
						StreetD4.transform.position=transform.position;
						StreetD4.active=true;
					}
					if((PoolIndex==5)) {
						StreetD5.transform.position=transform.position;
						StreetD5.active=true;
					}
					if((PoolIndex==6)) {
						StreetD6.transform.position=transform.position;
						StreetD6.active=true;
					}
				}
			}
			else {
				// Loop positions from 1500 up to 3000 use E pieces, and the rest use the narrower
				// G pieces.
				if((CarLoopPos<3000)) {
					CreatedStreetWidth=2.5f;
					if((PoolIndex==1)) {
						StreetE1.transform.position=transform.position;
						StreetE1.active=true;
					}
					if((PoolIndex==2)) {
						StreetE2.transform.position=transform.position;
						StreetE2.active=true;
					}
					if((PoolIndex==3)) {
						StreetE3.transform.position=transform.position;
						StreetE3.active=true;
					}
					if((PoolIndex==4)) {
						StreetE4.transform.position=transform.position;
						StreetE4.active=true;
					}
					if((PoolIndex==5)) {
						StreetE5.transform.position=transform.position;
						StreetE5.active=true;
					}
					if((PoolIndex==6)) {
						StreetE6.transform.position=transform.position;
						StreetE6.active=true;
					}
				}
				else {
					CreatedStreetWidth=1.5f;
					if((PoolIndex==1)) {
						StreetG1.transform.position=transform.position;
						StreetG1.active=true;
					}
					if((PoolIndex==2)) {
						StreetG2.transform.position=transform.position;
						StreetG2.active=true;
					}
					if((PoolIndex==3)) {
						StreetG3.transform.position=transform.position;
						StreetG3.active=true;
					}
					if((PoolIndex==4)) {
						StreetG4.transform.position=transform.position;
						StreetG4.active=true;
					}
					if((PoolIndex==5)) {
						StreetG5.transform.position=transform.position;
						StreetG5.active=true;
					}
					if((PoolIndex==6)) {
						StreetG6.transform.position=transform.position;
						StreetG6.active=true;
					}
				}
			}
			// Each slot is reused six steps, or 120 units, later. Because pieces are placed about
			// 80 to 100 units ahead of the car, a piece is moved when it lies roughly 20 to 40
			// units behind the car.
			PoolIndex++;
			if((PoolIndex>PoolCount)) PoolIndex=1;
		}
	}
	public virtual void Main () {}
}
