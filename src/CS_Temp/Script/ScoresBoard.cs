/*
 * Holds per-level high-score tables in the static ScoresList, keyed by list prefix plus a 1-based
 * rank. There is one local list and three online lists. Each entry is cached in PlayerPrefs under
 * level + list prefix + field prefix + rank, with scores stored through SafeInt. ActiveLevel must
 * be set with SwitchToLevel before LoadCashScores, ShowScores or NewScore, because every key
 * includes it. SyncScores only raises a flag; on the next Update a coroutine sends the first
 * unsynced local score, replaces the online lists from the reply, saves them and redraws.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class ScoresBoard : MonoBehaviour
{
	/// <summary>
	/// Static so that the static NewScore can read it; Start overwrites it with ScoresListCount.
	/// </summary>
	private static int ScoresTotalCount = 8;
	public int ScoresListCount = 8;
	public string ServerURLAddress = "http://scores.example/";
	public static string ServerURL = String.Empty;
	public static string ActiveLevel;
	public static string ActiveList;
	/// <summary>
	/// Prefixes are concatenated into keys, e.g. level "L1", local list, name field, rank 3 gives
	/// "L1-L-N3".
	/// </summary>
	public static string LocalPre = "-L";
	public static string OnlineWPre = "-W";
	public static string OnlineMPre = "-M";
	public static string OnlineTPre = "-T";
	public static string NamePre = "-N";
	public static string ScorePre = "-S";
	public static string IsSyncedPre = "-I";
	public GameObject SttUpdating;
	public GameObject SttErr;
	public GameObject SttErr2;
	public GameObject SttDone;
	public GameObject[] NameObj;
	public GameObject[] ScoreObj;
	/// <summary>
	/// Keys omit the level, so the table holds only the level last loaded.
	/// </summary>
	public static Hashtable ScoresList = new Hashtable();
	private bool IsDoSync;

	public virtual void Start()
	{
		ScoresTotalCount = ScoresListCount;
		ServerURL = ServerURLAddress;
	}

	public virtual void Update()
	{
		if (IsDoSync)
		{
			// Cleared before starting, so each SyncScores call starts exactly one coroutine.
			IsDoSync = false;
			StartCoroutine(SyncScoresIn());
		}
	}

	public virtual void SwitchToLevel(string _Level)
	{
		ActiveLevel = _Level;
		if (SttUpdating != null)
			SttUpdating.SetActive(false);
		if (SttErr != null)
			SttErr.SetActive(false);
		// SttErr2 is used without a null check here and in SyncScoresIn, so it must be assigned.
		SttErr2.SetActive(false);
		if (SttDone != null)
			SttDone.SetActive(false);
	}

	public virtual void LoadCashScores()
	{
		ScoresList.Clear();
		LoadCashScoreList(LocalPre);
		LoadCashScoreList(OnlineWPre);
		LoadCashScoreList(OnlineMPre);
		LoadCashScoreList(OnlineTPre);
	}

	public virtual void LoadCashScoreList(string _ListName)
	{
		string Tmp;
		SafeInt TmpInt = new SafeInt(0);
		bool IsSynced = false;
		for (int i = 1; i <= ScoresTotalCount; i++)
		{
			// Missing entries default to name "---" and score 0, and are flagged synced so they
			// are never sent.
			Tmp = PlayerPrefs.GetString(ActiveLevel + _ListName + NamePre + i, "---");
			TmpInt.LoadInt(ActiveLevel + _ListName + ScorePre + i, 0);
			IsSynced = PlayerPrefs.GetInt(ActiveLevel + _ListName + IsSyncedPre + i, 1) == 1;
			// One SafeInt is reused, and its value is copied out through Get for each rank.
			ScoresList[_ListName + i] = new Score(Tmp, TmpInt.Get(), IsSynced);
		}
	}

	public virtual void ShowScores(string _ListName)
	{
		ActiveList = _ListName;
		Score Tmp;
		for (int i = 1; i <= ScoresTotalCount; i++)
		{
			Tmp = (Score)ScoresList[_ListName + i];
			((TextMesh)NameObj[i - 1].GetComponent(typeof(TextMesh))).text = String.Empty + i + "-" + Tmp.GetName();
			((TextMesh)ScoreObj[i - 1].GetComponent(typeof(TextMesh))).text = String.Empty + Tmp.GetScore();
		}
	}

	public virtual void ShowRefresh()
	{
		ShowScores(ActiveList);
	}

	public virtual void SyncScores()
	{
		IsDoSync = true;
	}

	private IEnumerator SyncScoresIn()
	{
		if (SttUpdating != null)
			SttUpdating.SetActive(true);
		if (SttErr != null)
			SttErr.SetActive(false);
		if (SttDone != null)
			SttDone.SetActive(false);

		//Find need sync
		int LocalSyncInd = -1;
		string LocalSyncName = String.Empty;
		int LocalSyncScore = -1;

		Score TMPScore = null;
		// Picks the best-ranked unsynced local score; if none exists, the index stays -1 and the
		// form sends an empty name and score -1.
		for (int i = 1; i <= ScoresTotalCount; i++)
		{
			TMPScore = (Score)ScoresList[LocalPre + i];
			if (!TMPScore.GetIsSynced())
			{
				LocalSyncInd = i;
				LocalSyncName = TMPScore.GetName();
				LocalSyncScore = TMPScore.GetScore();
				break;
			}
		}
		//Send
		print("Update Began");
		string UpdateForLevel = ActiveLevel;
		WWWForm form = new WWWForm();
		form.AddField("action", "send");
		form.AddField("LVL", String.Empty + ActiveLevel);
		form.AddField("NAME", String.Empty + LocalSyncName);
		form.AddField("SCORE", String.Empty + LocalSyncScore);
		string AllStr = String.Empty + ActiveLevel + LocalSyncName + LocalSyncScore;
		string SecretKey = "YOUR_SECRET_KEY";
		// HASH is Md5.Md5Sum of level, name and score concatenated with a fixed key string.
		form.AddField("HASH", Md5.Md5Sum(AllStr + SecretKey));

		WWW w = new WWW(ServerURL, form);
		yield return typeof(WaitForEndOfFrame);
		Debug.Log("Lvl:" + ServerURL);
		yield return w;
		print("--");
		// If the level changed while waiting, the reply is dropped so that nothing is written
		// under the wrong level.
		if (UpdateForLevel != ActiveLevel)
			yield break;
		print("----" + w.text);
		if (SttUpdating != null)
			SttUpdating.SetActive(false);
		if (!String.IsNullOrEmpty(w.error))
		{
			print("There was an error getting the high score: " + w.error);
			if (SttErr != null)
				SttErr.SetActive(true);
			SttErr2.SetActive(true);
		}
		else
		{
			print("Done");
			if (SttDone != null)
				SttDone.SetActive(true);
			Debug.Log(w.text);

			if (LocalSyncInd != -1)
			{
				// Persisting the flag lets the next sync move on to the next unsynced entry.
				TMPScore.SetIsSynced(true);
				ScoresList[LocalPre + LocalSyncInd] = TMPScore;
				SaveScore(TMPScore, ActiveLevel, LocalPre, LocalSyncInd);
			}

			SetupOnlineScores(w.text);
			ShowRefresh();
		}
	}

	public virtual Hashtable FullPars(string _Data)
	{
		Hashtable RetTable = new Hashtable();
		string[] InputArray = null;
		// The piece before the first '%' is skipped; each later piece is split on ',' and keyed by
		// its first field, so "x%W1,Ann,50" maps "W1" to ["W1","Ann","50"]. A repeated key
		// overwrites the earlier one.
		InputArray = _Data.Split("%"[0]);
		for (int i = 1; i < InputArray.Length; i++)
		{
			string[] SplitedArray = InputArray[i].Split(","[0]);
			RetTable[SplitedArray[0]] = SplitedArray;
		}
		return RetTable;
	}

	public static string GetItem(Hashtable _Hash, string _Key, int _Ind)
	{
		string[] MyStringsELement = null;
		MyStringsELement = (string[])_Hash[_Key];
		// Throws if the key is absent, so callers check ContainsKey first.
		return MyStringsELement[_Ind];
	}

	public static int GetIntItem(Hashtable _Hash, string _Key, int _Ind)
	{
		string[] MyStringsELement = null;
		MyStringsELement = (string[])_Hash[_Key];
		// int.Parse throws on a non-numeric field.
		return int.Parse(MyStringsELement[_Ind]);
	}

	public virtual void SetupOnlineScores(string _stream)
	{
		Hashtable List = FullPars(_stream);
		Score tmp;
		// Every rank of all three online lists is overwritten and saved as synced; ranks missing
		// from the reply become an empty name with score 0.
		for (int i = 1; i <= ScoresTotalCount; i++)
		{
			if (List.ContainsKey("W" + i))
				tmp = new Score(GetItem(List, "W" + i, 1), GetIntItem(List, "W" + i, 2), true);
			else
				tmp = new Score(String.Empty, 0, true);
			ScoresList[OnlineWPre + i] = tmp;
			SaveScore(tmp, ActiveLevel, OnlineWPre, i);

			if (List.ContainsKey("M" + i))
				tmp = new Score(GetItem(List, "M" + i, 1), GetIntItem(List, "M" + i, 2), true);
			else
				tmp = new Score(String.Empty, 0, true);
			ScoresList[OnlineMPre + i] = tmp;
			SaveScore(tmp, ActiveLevel, OnlineMPre, i);

			if (List.ContainsKey("T" + i))
				tmp = new Score(GetItem(List, "T" + i, 1), GetIntItem(List, "T" + i, 2), true);
			else
				tmp = new Score(String.Empty, 0, true);
			ScoresList[OnlineTPre + i] = tmp;
			SaveScore(tmp, ActiveLevel, OnlineTPre, i);
		}
	}

	public static void NewScore(string _Name, int _Score)
	{
		int pInd = 10000;
		Score SelectedScore;
		// The first rank whose score is not greater than the new score is chosen, so ties place
		// the new score above the old one.
		for (int i = 1; i <= ScoresTotalCount; i++)
		{
			SelectedScore = (Score)ScoresList[LocalPre + i];
			if (_Score >= SelectedScore.GetScore())
			{
				pInd = i;
				break;
			}
		}
		// Shifts ranks down from the bottom, e.g. with 8 ranks and pInd 3, rank 7 moves to 8, and
		// so on down to rank 3 moving to 4; the old rank 8 is lost. With the 10000 sentinel the
		// loop never runs.
		for (int i = ScoresTotalCount; i > pInd; i--)
		{
			SelectedScore = (Score)ScoresList[LocalPre + (i - 1)];
			SaveScore(SelectedScore, ActiveLevel, LocalPre, i);
			ScoresList[LocalPre + i] = SelectedScore;
		}
		if (pInd != 10000)
		{
			Debug.Log(ActiveLevel + LocalPre + NamePre + pInd);
			ScoresList[LocalPre + pInd] = new Score(_Name, _Score, false);
			// New entries are unsynced so that the next sync sends them.
			SaveScore(new Score(_Name, _Score, false), ActiveLevel, LocalPre, pInd);
		}
	}

	public static void SaveScore(Score _Score, string _Level, string _ListName, int _Ind)
	{
		PlayerPrefs.SetString(_Level + _ListName + NamePre + _Ind, _Score.GetName());
		// The score goes through SafeInt.SaveInt, which writes three keys.
		_Score.GetSafeScore().SaveInt(_Level + _ListName + ScorePre + _Ind);
		if (_Score.GetIsSynced())
			PlayerPrefs.SetInt(_Level + _ListName + IsSyncedPre + _Ind, 1);
		else
			PlayerPrefs.SetInt(_Level + _ListName + IsSyncedPre + _Ind, 0);
	}
}
