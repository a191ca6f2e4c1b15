using UnityEngine;

/// <summary>
/// Start only writes a log line and Update does nothing each frame.
/// </summary>
[System.Serializable]
public class Ad : MonoBehaviour  {

	// Use this for initialization
	public virtual void Start () {
		Debug.Log("ff");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
