/*
 * Keeps the shadow 0.15 units right of the car and level with it in z each frame, leaving the
 * shadow's own height unchanged.
 */
using UnityEngine;

[System.Serializable]
public partial class CarsShadow : MonoBehaviour {
	public GameObject Shadow;
	public virtual void Start () {}
	public virtual void Update () {
		Vector3 shadowPos=Shadow.transform.position;
		shadowPos.x=transform.position.x+0.15f;
		shadowPos.z=transform.position.z;
		Shadow.transform.position=shadowPos;
	}
	public virtual void Main () {}
}
