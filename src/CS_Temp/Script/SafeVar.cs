/*
 * Wraps a number with a copy scaled by a random multiplier from 1 to 9, and checks that copy
 * before a read. Any mismatch logs and calls Application.Quit. SafeInt also keeps an Md5.Md5Sum of
 * the scaled value joined with the fixed SF suffix, and Get compares against it. SafeFloat builds
 * that digest only when saving. SaveInt and LoadInt persist the scaled value, multiplier and
 * digest under three PlayerPrefs keys, and LoadInt quits on a digest mismatch.
 */
using UnityEngine;
using System;

[Serializable]
public class MyRandom
{
	private System.Random rnd;

	public MyRandom()
	{
		rnd = new System.Random();
	}

	/// <summary>
	/// Next excludes max, so Range(1, 10) yields 1 through 9.
	/// </summary>
	public virtual int Range(int min, int max)
	{
		return rnd.Next(min, max);
	}

	/// <summary>
	/// Returns min instead of throwing when min &gt; max; otherwise the result lies in [min, max).
	/// </summary>
	public virtual float Range(float min, float max)
	{
		if (min <= max)
		{
			return (float)(rnd.NextDouble() * (max - min) + min);
		}
		else
		{
			return min;
		}
	}
}

[Serializable]
public class SafeFloat
{
	private float FVar;
	private float IntVar;
	private int IntVarZarib;
	private string VarMD5;
	private MyRandom RND;
	private string SF;

	public SafeFloat(float Num)
	{
		IntVarZarib = 1;
		VarMD5 = String.Empty;
		RND = new MyRandom();
		SF = "h6K%12";
		Set(Num);
	}

	public virtual void Set(float Num)
	{
		// FVar is the plain copy read by LightGet; IntVar is the checked copy, e.g. 2.5 with
		// multiplier 4 stores 10.
		FVar = Num;
		IntVarZarib = RND.Range(1, 10);
		IntVar = Num * IntVarZarib;
	}

	public virtual float Get()
	{
		// Floats get a tolerance of 2 rather than exact equality; with IntVar 10, FVar 2.5 and
		// multiplier 4 the difference is 0 and the read passes.
		if (Mathf.Abs(IntVar - FVar * IntVarZarib) > 2)
		{
			Debug.Log("ErrSafeVarGet IntVar:" + IntVar + "  " + FVar * IntVarZarib);
			Application.Quit();
		}
		return (IntVar / IntVarZarib);
	}

	public virtual float LightGet()
	{
		return FVar;
	}

	/// <summary>
	/// KeyName holds the scaled value, "--FC" the multiplier and "--FCM5" the digest.
	/// </summary>
	public virtual void SaveInt(string KeyName)
	{
		PlayerPrefs.SetInt(KeyName + "--FC", IntVarZarib);
		PlayerPrefs.SetFloat(KeyName, IntVar);
		VarMD5 = Md5.Md5Sum(String.Empty + IntVar + SF);
		PlayerPrefs.SetString(KeyName + "--FCM5", VarMD5);
	}

	public virtual int LoadInt(string KeyName, int Dflt)
	{
		// With no saved keys, the defaults give multiplier 1, value Dflt and the digest of Dflt,
		// so a fresh key passes the check.
		IntVarZarib = PlayerPrefs.GetInt(KeyName + "--FC", 1);
		IntVar = PlayerPrefs.GetFloat(KeyName, Dflt);
		VarMD5 = PlayerPrefs.GetString(KeyName + "--FCM5", Md5.Md5Sum(String.Empty + Dflt + SF));
		FVar = IntVar / IntVarZarib;
		if (VarMD5 != Md5.Md5Sum(String.Empty + IntVar + SF))
		{
			Debug.Log(KeyName);
			Debug.Log("ErrSafeVarLoad");
			Application.Quit();
		}
		// The result is truncated toward zero.
		return (int)FVar;
	}
}

[Serializable]
public class SafeInt
{
	private int FVar;
	private int IntVar;
	private int IntVarZarib;
	private string VarMD5;
	private MyRandom RND;
	private string SF;

	public SafeInt(int Num)
	{
		IntVarZarib = 1;
		VarMD5 = String.Empty;
		RND = new MyRandom();
		SF = "h6K%12";
		Set(Num);
	}

	public virtual void Set(int Num)
	{
		FVar = Num;
		IntVarZarib = RND.Range(1, 10);
		IntVar = Num * IntVarZarib;
		// Recomputed on every Set so that Get and SaveInt always see the digest of the current
		// scaled value.
		VarMD5 = Md5.Md5Sum(String.Empty + IntVar + SF);
	}

	public virtual int Get()
	{
		if (VarMD5 != Md5.Md5Sum(String.Empty + IntVar + SF))
		{
			Debug.Log("ErrSafeVarGet");
			Application.Quit();
		}
		// Exact integer division, since IntVar is a multiple of the multiplier, e.g. 7 × 3 = 21
		// and 21 / 3 = 7.
		return (IntVar / IntVarZarib);
	}

	public virtual int LightGet()
	{
		return FVar;
	}

	public virtual void SaveInt(string KeyName)
	{
		PlayerPrefs.SetInt(KeyName + "--FC", IntVarZarib);
		PlayerPrefs.SetInt(KeyName, IntVar);
		PlayerPrefs.SetString(KeyName + "--FCM5", VarMD5);
	}

	public virtual int LoadInt(string KeyName, int Dflt)
	{
		IntVarZarib = PlayerPrefs.GetInt(KeyName + "--FC", 1);
		IntVar = PlayerPrefs.GetInt(KeyName, Dflt);
		VarMD5 = PlayerPrefs.GetString(KeyName + "--FCM5", Md5.Md5Sum(String.Empty + Dflt + SF));
		FVar = IntVar / IntVarZarib;
		if (VarMD5 != Md5.Md5Sum(String.Empty + IntVar + SF))
		{
			Debug.Log(KeyName);
			Debug.Log("ErrSafeVarLoad");
			Application.Quit();
		}
		return FVar;
	}
}
