/*
 * On start, drives the main camera's ScoresBoard in a fixed order: SwitchToLevel("01"),
 * LoadCashScores, ShowScores with the weekly online prefix, then SyncScores.
 */
using System;
using UnityEngine;

[System.Serializable]public class Lvls : MonoBehaviour
{
	/// <summary>
	/// Start does not read this field; the level passed is always "01".
	/// </summary>
	public string LevelName = string.Empty;
	public virtual void Start()
	{
		Debug.Log("XXXXXXX");
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).SwitchToLevel("01");
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).LoadCashScores();
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.OnlineWPre);
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).SyncScores();
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
	}
}
