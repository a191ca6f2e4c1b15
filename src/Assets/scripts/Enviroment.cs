/*
 * Changes the weather once at each of two points as the car advances. Past z 15000 it starts rain
 * with bluish ambient light, 50-unit fog and a dimmer sun. Past z 20000 it stops the rain and sets
 * grey light, 100-unit fog and a brighter sun.
 */
using UnityEngine;

[System.Serializable]
public partial class Enviroment : MonoBehaviour {
	bool IsRainy= false;
	bool IsSunny= false;
	public GameObject Car;
	public ParticleSystem RainParticle;
	public Light Sun;
	int FirstRain=15000;
	int FirstSunny=20000;
	public virtual void Start () {}
	public virtual void Update () {
		if(IsSunny==false) {
			if((Car.transform.position.z>FirstSunny)) {
				RenderSettings.ambientLight= new Color(0.2f,0.2f,0.2f,1);
				RenderSettings.fogEndDistance=100;
				RainParticle.enableEmission=false;
				Sun.intensity=0.6f;
				IsSunny=true;
				// Returning here keeps the rain branch from running in the same frame as the sunny
				// change.
				return;
			}
		}
		if(IsRainy==false) {
			if((Car.transform.position.z>FirstRain)) {
				RenderSettings.ambientLight= new Color(0.3f,0.5f,0.9f,1);
				RenderSettings.fogEndDistance=50;
				RainParticle.enableEmission=true;
				Sun.intensity=0.35f;
				IsRainy=true;
			}
		}
	}
	public virtual void Main () {}
}
