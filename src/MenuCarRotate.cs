/*
 * Spins the object about its y axis at 15 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class MenuCarRotate : MonoBehaviour
{
    public virtual void Start()
    {
	}
	
    public virtual void Update()
    {
        transform.Rotate(new Vector3(0 , Time.deltaTime * 15 , 0));
    }
}
