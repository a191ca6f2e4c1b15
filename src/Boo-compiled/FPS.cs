/*
 * Shows the player car's rounded z position and an approximate frame rate in this object's
 * GUIText, refreshed about twice a second.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class FPS : UnityEngine.MonoBehaviour
{
	private int Frames;

	private float LastTime;

	public UnityEngine.GameObject CarPos;

	public virtual void Start()
	{
		LastTime = UnityEngine.Time.time;
	}

	public virtual void Update()
	{
		Frames++;
		// Frames are counted until more than half a second has passed, so doubling the count gives
		// frames per second; for example, 30 frames gives "60 fps".
		if (LastTime + 0.5f >= UnityEngine.Time.time)
		{
			return;
		}
		((UnityEngine.GUIText)base.gameObject.GetComponent(typeof(UnityEngine.GUIText))).guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)UnityEngine.Mathf.Round(CarPos.transform.position.z), "/ "), (object)(Frames * 2)), " fps");
		LastTime = UnityEngine.Time.time;
		Frames = 0;
	}

	public virtual void Main()
	{
	}
}
