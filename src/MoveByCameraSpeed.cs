/*
 * Moves the object along z each frame at CarControl.CarSpeed units per second.
 */
using UnityEngine;

[System.Serializable]
public class MoveByCameraSpeed : MonoBehaviour
{
	
    public virtual void Start()
    {
	}
	
    public virtual void Update()
    {
		transform.position += new Vector3(0, 0, CarControl.CarSpeed * Time.deltaTime);
    }
}
