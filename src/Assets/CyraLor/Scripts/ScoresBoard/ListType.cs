/*
 * Score-list tab button: a click moves the HSTypeBtnBack target onto this button and asks the main
 * camera's ScoresBoard to show the list picked by its flags.
 */
using System;
using UnityEngine;

[System.Serializable]public class ListType : MonoBehaviour
{
	public bool IsLocal;
	public bool IsOnlineWeek;
	public bool IsOnlineMonth;
	public bool IsOnlineTotal;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		HSTypeBtnBack.TargetPos = transform.localPosition;
		// Flags are tested in the order local, week, month, total, and the first true one wins;
		// with none set, only the highlight moves.
		if(IsLocal)
		{
			((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.LocalPre);
		}
		else if(IsOnlineWeek)
		{
			((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.OnlineWPre);
		}
		else if(IsOnlineMonth)
		{
			((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.OnlineMPre);
		}
		else if(IsOnlineTotal)
		{
			((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowScores(ScoresBoard.OnlineTPre);
		}
	}
}
