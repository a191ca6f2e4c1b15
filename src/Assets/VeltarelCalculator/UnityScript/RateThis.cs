/*
 * Tmp passes three store links to Application.OpenURL one after another; Start and Update do
 * nothing.
 */
using System;
using UnityEngine;

[System.Serializable]public class RateThis : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Tmp()
	{
		Application.OpenURL("market://details?q=pname:com.mycompany.myapp/");
		Application.OpenURL("market://search?q=some+search+query");
		Application.OpenURL("market://search?q=pname:com.mycompany.myapp");
	}
}
