using UnityEngine;

[System.Serializable]
public class Air : MonoBehaviour  {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		ParticleSystem component =(ParticleSystem)GetComponent(typeof(ParticleSystem));
		// Alpha grows with speed: 24 gives 0 and 120 gives 0.8.
		component.particleSystem.startColor=new Color(1, 1, 1, CarControl.CarSpeed/120f-0.2f);
	}
}
