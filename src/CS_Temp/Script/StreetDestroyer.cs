/*
 * Destroys its GameObject once it falls more than 10 units behind the main camera along z.
 */
using UnityEngine;
using System;

[Serializable]
public class StreetDestroyer : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (transform.position.z < UnityEngine.Camera.mainCamera.transform.position.z - 10)
		{
			Destroy(gameObject);
			Debug.Log("Destroy");
		}
	}
}
