/*
 * Keeps the shadow 0.15 units right of the police car and 0.1 behind it in z each frame, leaving
 * the shadow's height unchanged.
 */
using UnityEngine;

[System.Serializable]
public partial class PoliceShadow : MonoBehaviour {
	public GameObject Shadow;
	public virtual void Start () {}
	public virtual void Update () {
		Vector3 shadowPos=Shadow.transform.position;
		shadowPos.x=transform.position.x+0.15f;
		shadowPos.z=transform.position.z-0.1f;
		Shadow.transform.position=shadowPos;
		Debug.Log("DDDDD");
	}
	public virtual void Main () {}
}
