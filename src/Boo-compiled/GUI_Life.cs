/*
 * Tracks the player's life in the static Life field, which other scripts lower (a rocket hit costs
 * 1.5). Each frame Update compares Life with OldLife. When life drops, it flashes the car red,
 * vibrates on large drops, sets smoke and engine audio by which third of LifeMax is left, signals
 * game over at zero, and resizes the life bar.
 */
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

	public virtual void Start()
	{
		// Makes the fade texture cover the whole screen, centred on the inset origin.
		ScreenFade.pixelInset = ScreenFade.pixelInset with { width = UnityEngine.Screen.width, height = UnityEngine.Screen.height, x = 0 - UnityEngine.Screen.width / 2, y = 0 - UnityEngine.Screen.height / 2 };
		// LifeMax defaults to 1 when the preference is missing.
		LifeMax = UnityEngine.PlayerPrefs.GetInt("LifeMax", 1);
		Life = LifeMax;
	}

	public virtual void Update()
	{
		// While a shield is active, any loss since last frame is undone by restoring OldLife.
		if (CarControl.PU_ShieldTime > 0f && OldLife > Life)
		{
			Life = OldLife;
		}
		if (EmissionFader != 0f)
		{
			// The flash fades at 30 units per second, so the cap of 25 clears in about 0.83 s.
			EmissionFader -= UnityEngine.Time.deltaTime * 30f;
			if (EmissionFader < 0f)
			{
				EmissionFader = 0f;
			}
			PlayerCar.renderer.material.SetColor("_Emission", new UnityEngine.Color(EmissionFader, 0f, 0f));
			PlayerCar.renderer.material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f - EmissionFader));
		}
		// Smoke, vibration and bar updates run only on frames where Life changed.
		if (OldLife == Life)
		{
			OldLife = Life;
			return;
		}
		// A drop of 1.5 gives 225, which is capped at 25.
		EmissionFader += (OldLife - Life) * 150f;
		if (EmissionFader > 25f)
		{
			EmissionFader = 25f;
		}
		// Only drops larger than 0.8 vibrate, so a 1.5 rocket hit does but small drops do not.
		if (OldLife - Life > 0.8f)
		{
			UnityEngine.Handheld.Vibrate();
		}
		// With LifeMax 3: at 2 or more there is no smoke, above 1 half smoke at volume 0.3, above
		// 0 both smokes at 0.6, otherwise game over.
		if (Life >= LifeMax / 3f * 2f)
		{
			SmokeHalf.enableEmission = false;
			SmokeLow.enableEmission = false;
			((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.Stop();
		}
		else if (Life > LifeMax / 3f * 1f)
		{
			SmokeHalf.enableEmission = true;
			SmokeLow.enableEmission = false;
			if (!((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.isPlaying)
			{
				((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
			}
			((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.volume = 0.3f;
		}
		else if (Life > 0f)
		{
			SmokeHalf.enableEmission = true;
			SmokeLow.enableEmission = true;
			if (!((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.isPlaying)
			{
				((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.Play();
			}
			((UnityEngine.AudioSource)SmokeLow.GetComponent(typeof(UnityEngine.AudioSource))).audio.volume = 0.6f;
		}
		else
		{
			LevelMenu.GameStatus = "GameOver";
		}
		// Bar width scales with LifeMax, and it is shifted left by LifeMax/20, for example -0.15
		// for LifeMax 3.
		GUILifeFrame.transform.localPosition = GUILifeFrame.transform.localPosition with { x = 0f - LifeMax / 2f / 10f };
		GUILifeFrame.transform.localScale = new UnityEngine.Vector3(LifeMax, 1f, 1f);
		GUILife.transform.localPosition = GUILife.transform.localPosition with { x = 0f - LifeMax / 2f / 10f };
		GUILife.transform.localScale = new UnityEngine.Vector3(Life, 1f, 1f);
		OldLife = Life;
	}

	public virtual void Main()
	{
	}
}
