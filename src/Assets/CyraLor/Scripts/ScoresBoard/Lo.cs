/*
 * Component whose Start, Update and OnClick are all empty.
 */
using System;
using UnityEngine;

[System.Serializable]public class Lo : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
	}
}
