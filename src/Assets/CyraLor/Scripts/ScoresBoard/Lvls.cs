using System;
using UnityEngine;

[System.Serializable]public class Lvls : MonoBehaviour
{
	public string LevelName = string.Empty;
	public virtual void Start()
	{
		Debug.Log("XXXXXXX");
		((ScoresBoard) Camera.main.GetComponent(typeof(ScoresBoard))).SwitchToLevel("01");
		((ScoresBoard) Camera.main.GetComponent(typeof(ScoresBoard))).LoadCashScores();
		((ScoresBoard) Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.OnlineWPre);
		((ScoresBoard) Camera.main.GetComponent(typeof(ScoresBoard))).SyncScores();
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
	}
}
