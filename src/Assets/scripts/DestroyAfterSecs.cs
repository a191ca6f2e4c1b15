/*
 * Destroys its game object once more than LifeTime seconds have passed since Start. The
 * constructor's default of 1 second can be overridden from the inspector.
 */
using UnityEngine;

[System.Serializable]
public partial class DestroyAfterSecs : MonoBehaviour {
	public float LifeTime;
	float CreationTime;
	public DestroyAfterSecs () {
		LifeTime=1;
	}
	public virtual void Start () {
		CreationTime=Time.time;
	}
	public virtual void Update () {
		if((CreationTime+LifeTime<Time.time)) Object.Destroy(gameObject);
	}
	public virtual void Main () {}
}
