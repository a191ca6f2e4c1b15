using System;
using Boo.Lang.Runtime;

[Serializable]
public class GUI_Life : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject GUILifeFrame;

	public UnityEngine.GameObject GUILife;

	public UnityEngine.GUITexture ScreenFade;

	public UnityEngine.ParticleSystem SmokeHalf;

	public UnityEngine.ParticleSystem SmokeLow;

	public UnityEngine.GUIText ScoreText;

	public UnityEngine.GameObject PlayerCar;

	[NonSerialized]
	public static float Life = 3f;

	[NonSerialized]
	public static float LifeMax = 3f;

	private float OldLife;

	private float EmissionFader;

	public GUI_Life()
	{
	}

	public virtual void Start()
	{
		int screenWidth = UnityEngine.Screen.width;
		UnityEngine.Rect pixelInset = ScreenFade.pixelInset;
		int x;
		UnityEngine.Rect position;
		int y;
		UnityEngine.Rect position2;
		int x2;
		UnityEngine.Rect position3;
		UnityEngine.Rect position4;
		float width;
		pixelInset.width = (width = screenWidth);
		UnityEngine.GUITexture screenFade;
		(screenFade = ScreenFade).pixelInset = (position = pixelInset);
		int screenHeight = UnityEngine.Screen.height;
		position = ScreenFade.pixelInset;
		position.height = (x = screenHeight);
		ScreenFade.pixelInset = (position2 = position);
		int x3 = 0 - UnityEngine.Screen.width / 2;
		position2 = ScreenFade.pixelInset;
		position2.x = (y = x3);
		ScreenFade.pixelInset = (position3 = position2);
		int y3 = 0 - UnityEngine.Screen.height / 2;
		position3 = ScreenFade.pixelInset;
		position3.y = (x2 = y3);
		ScreenFade.pixelInset = (position4 = position3);
		LifeMax = (float)UnityEngine.PlayerPrefs.GetInt("LifeMax", 1);
		Life = LifeMax;
	}

	public virtual void Update()
	{
		if (CarControl.PU_ShieldTime > 0f && OldLife > Life)
		{
			Life = OldLife;
		}
		if (EmissionFader != 0f)
		{
			EmissionFader -= UnityEngine.Time.deltaTime * 30f;
			if (EmissionFader < 0f)
			{
				EmissionFader = 0f;
			}
			PlayerCar.renderer.material.SetColor("_Emission", new UnityEngine.Color(EmissionFader, 0f, 0f));
			PlayerCar.renderer.material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f - EmissionFader));
		}
		if (OldLife == Life)
		{
			OldLife = Life;
			return;
		}
		EmissionFader += (OldLife - Life) * 150f;
		if (EmissionFader > 25f)
		{
			EmissionFader = 25f;
		}
		if (OldLife - Life > 0.8f)
		{
			UnityEngine.Handheld.Vibrate();
		}
		if (Life >= LifeMax / 3f * 2f)
		{
			SmokeHalf.enableEmission = false;
			SmokeLow.enableEmission = false;
			((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.Stop();
		}
		else if (Life > LifeMax / 3f * 1f)
		{
			SmokeHalf.enableEmission = true;
			SmokeLow.enableEmission = false;
			if (!((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.isPlaying)
			{
				((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
			}
			((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.volume = 0.3f;
		}
		else if (Life > 0f)
		{
			SmokeHalf.enableEmission = true;
			SmokeLow.enableEmission = true;
			if (!((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.isPlaying)
			{
				((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
			}
			((UnityEngine.AudioSource)((UnityEngine.Component)SmokeLow).GetComponent(typeof(UnityEngine.AudioSource))).audio.volume = 0.6f;
		}
		else
		{
			LevelMenu.GameStatus = "GameOver";
		}
		float x = 0f - LifeMax / 2f / 10f;
		UnityEngine.Vector3 localPosition = GUILifeFrame.transform.localPosition;
		float x2;
		UnityEngine.Vector3 localPosition2;
		float y;
		UnityEngine.Vector3 localPosition3;
		localPosition.x = (x2 = x);
		UnityEngine.Transform transform;
		(transform = GUILifeFrame.transform).localPosition = (localPosition2 = localPosition);
		transform = GUILifeFrame.transform;
		transform.localScale = new UnityEngine.Vector3(LifeMax, 1f, 1f);
		float x3 = 0f - LifeMax / 2f / 10f;
		localPosition2 = GUILife.transform.localPosition;
		localPosition2.x = (y = x3);
		transform = GUILife.transform;
		transform.localPosition = (localPosition3 = localPosition2);
		transform = GUILife.transform;
		transform.localScale = new UnityEngine.Vector3(Life, 1f, 1f);
		OldLife = Life;
	}

	public virtual void Main()
	{
	}
}
