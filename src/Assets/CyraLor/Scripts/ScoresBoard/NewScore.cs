/*
 * Test button that adds a random score under the name "Test", then syncs and refreshes the main
 * camera's ScoresBoard.
 */
using System;
using UnityEngine;

[System.Serializable]public class NewScore : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		// Range(int, int) leaves out the upper bound, so the score is 0 to 999.
		int randomScore = UnityEngine.Random.Range(0, 1000);
		Debug.Log(randomScore);
		ScoresBoard.NewScore("Test", randomScore);
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).SyncScores();
		((ScoresBoard) UnityEngine.Camera.main.GetComponent(typeof(ScoresBoard))).ShowRefresh();
	}
}
