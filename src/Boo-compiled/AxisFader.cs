/*
 * Stores the start time and default values of 8 for duration and 0.5 for opacity, for two GUI
 * textures.
 */
using System;

[Serializable]
public class AxisFader : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture AxisL;

	public UnityEngine.GUITexture AxisR;

	private int Duration;

	private float StartTime;

	private float Opacity;

	public AxisFader()
	{
		Duration = 8;
		Opacity = 0.5f;
	}

	public virtual void Start()
	{
		StartTime = UnityEngine.Time.time;
	}

	public virtual void Main()
	{
	}
}
