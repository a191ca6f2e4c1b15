/*
 * Button that asks the main camera's ScoresBoard to sync scores when clicked.
 */
using System;
using UnityEngine;

[System.Serializable]public class Sync : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).SyncScores();
	}
}
