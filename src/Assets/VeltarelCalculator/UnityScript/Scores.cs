/*
 * Holds inspector references to a car object and a TextMesh; Start and Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]public class Scores : MonoBehaviour
{
	public GameObject CarPos;
	public TextMesh LayiScore;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
