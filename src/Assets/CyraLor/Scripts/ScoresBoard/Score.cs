/*
 * One leaderboard entry: a name, a score held in a SafeInt, and a flag that records whether the
 * entry has been synced.
 */
using System;

[System.Serializable]public class Score
{
	private string ThisName = string.Empty;
	private SafeInt ThisScore = new SafeInt(0);
	private bool IsSynced;

	public Score(string _Name, int _Score, bool _IsSynced)
	{
		ThisName = _Name;
		ThisScore = new SafeInt(_Score);
		IsSynced = _IsSynced;
	}

	public virtual string GetName()
	{
		return ThisName;
	}

	public virtual int GetScore()
	{
		// Unwraps the stored SafeInt through Get().
		return ThisScore.Get();
	}

	public virtual SafeInt GetSafeScore()
	{
		return ThisScore;
	}

	public virtual bool GetIsSynced()
	{
		return IsSynced;
	}

	public virtual void SetIsSynced(bool _IsSynced)
	{
		IsSynced = _IsSynced;
	}
}
