using UnityEngine;

[System.Serializable]
public class Air : MonoBehaviour  {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		ParticleSystem component =(ParticleSystem)GetComponent(typeof(ParticleSystem));
		component.particleSystem.startColor=new Color((float)1,(float)1, (float)1,((float)(CarControl.CarSpeed/((float)120)))-((float)0.2));
	}
}
