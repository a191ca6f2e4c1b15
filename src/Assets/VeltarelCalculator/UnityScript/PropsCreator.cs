/*
 * Spawns obstacles and pickups on the road ahead of this object by moving objects from fixed scene
 * pools, and unlocks power-ups and extra lives as the score grows. Start restores unlock flags
 * from PlayerPrefs and places an opening police block. Each Update that finds the spawn cursor
 * LastPos less than CreationDistanse ahead advances it one row and fills that row with an optional
 * coin plus one police block, tank or car, sometimes with a power-up. Spacing and difficulty rise
 * with this object's z.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]public class PropsCreator : MonoBehaviour
{
	public GameObject PU_Turbo;
	public GameObject PU_Repair;
	public GameObject PU_Shield;
	/// <summary>
	/// A row is added whenever LastPos.z falls below this object's z + 80.
	/// </summary>
	int CreationDistanse = 80;
	/// <summary>
	/// Z gap between rows; it starts at 30, and Update lowers it to 23, 17 and 13 once z passes
	/// 1700, 5700 and 22000.
	/// </summary>
	int CreationSpace = 30;
	/// <summary>
	/// Spawn cursor: z is the last row filled, and x stays at -1.5 as the lane origin, so lane n
	/// lands at x = -1.5 + n.
	/// </summary>
	Vector3 LastPos;
	/// <summary>
	/// Pool slots cycle 1 to 12 over Car1..Car12 and Tank1..Tank12, so each object is reused after
	/// 12 spawns of its kind.
	/// </summary>
	int CarAPoolIndex = 1;
	int TankPoolIndex = 1;
	/// <summary>
	/// Tanks can appear, and TankDarsad grows, only once the cursor is past z 16000.
	/// </summary>
	int TankBegin = 16000;
	/// <summary>
	/// Tank threshold, compared with Random.Range(0, 100), which gives 0..99. A tank spawns when
	/// the roll is at most this value, so 4 means 5 rolls in 100 and the cap of 80 means 81.
	/// </summary>
	float TankDarsad = 4f;
	/// <summary>
	/// Only the first tank sets LevelMenu.SlowMotionZ, at 12 units before it.
	/// </summary>
	bool isFirstTank = true;
	/// <summary>
	/// Coin slot, cycling 1 to 6 over objects named "Sikka" followed by the index.
	/// </summary>
	int SikkaPoolIndex = 1;
	int SikkaBegin = 6000;
	/// <summary>
	/// Power-up slots, each cycling 1 to 3 over objects named by kind plus index; a slot advances
	/// only when something is placed.
	/// </summary>
	int PU_TurboIndex = 1;
	int PU_ShieldIndex = 1;
	int PU_RepairIndex = 1;
	int PU_FireIndex = 1;
	/// <summary>
	/// Z of the last police block, truncated to int; no new block is placed until this object's z
	/// is more than 15 past it.
	/// </summary>
	int PoliceBlockZ;
	/// <summary>
	/// Only the first police block sets SlowMotionZ, at 13 units before its row.
	/// </summary>
	bool isFirstPoliceBlock = true;
	/// <summary>
	/// Saved score, loaded in Start and added to CarControl.Score for the unlock thresholds.
	/// </summary>
	[NonSerialized] public static int TotalScore;
	/// <summary>
	/// A power-up kind whose flag is false is never placed; Start replaces the initial true values
	/// of shield and fire.
	/// </summary>
	[NonSerialized] public static bool IsPU_Speed_Enabled;
	[NonSerialized] public static bool IsPU_Repair_Enabled;
	[NonSerialized] public static bool IsPU_Shield_Enabled = true;
	[NonSerialized] public static bool IsPU_Fire_Enabled = true;
	[NonSerialized] public static bool LifeFB;
	/// <summary>
	/// Reset to 0 by every unlock.
	/// </summary>
	[NonSerialized] public static int UnlockTime;
	/// <summary>
	/// Car pool; each car needs a CarTasadof on its collider's object or on one of its children.
	/// </summary>
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7;
	public GameObject Car8;
	public GameObject Car9;
	public GameObject Car10;
	public GameObject Car11;
	public GameObject Car12;
	public GameObject Tank1;
	public GameObject Tank2;
	public GameObject Tank3;
	public GameObject Tank4;
	public GameObject Tank5;
	public GameObject Tank6;
	public GameObject Tank7;
	public GameObject Tank8;
	public GameObject Tank9;
	public GameObject Tank10;
	public GameObject Tank11;
	public GameObject Tank12;

	public virtual void Start()
	{
		// Puts the first row 80 units ahead of this object; += works because a Vector3 field
		// starts at zero.
		LastPos.z += transform.position.z + CreationDistanse;
		LastPos.x = -1.5f;
		// Opening four-car block at z 50. It appears only if this object's z is already above 15,
		// because PoliceBlockZ starts at 0 and PolicoBlock requires z > PoliceBlockZ + 15.
		PolicoBlock(4, 50);
		TotalScore = PlayerPrefs.GetInt("TotalScore", 0);
		// Missing keys read as 0, so on a first run every power-up is off.
		IsPU_Speed_Enabled = PlayerPrefs.GetInt("IsSpeed", 0) == 1;
		IsPU_Shield_Enabled = PlayerPrefs.GetInt("IsShield", 0) == 1;
		IsPU_Repair_Enabled = PlayerPrefs.GetInt("IsRepair", 0) == 1;
		IsPU_Fire_Enabled = PlayerPrefs.GetInt("IsFire", 0) == 1;
		LifeFB = PlayerPrefs.GetInt("LifeFB", 0) == 1;
	}

	public virtual void Update()
	{
		// Fills at most one row per frame, so a cursor that falls far behind catches up over
		// several frames.
		if(LastPos.z < transform.position.z + CreationDistanse)
		{
			Vector3 tankPos;
			int tankLane;
			Vector3 powerUpPos;
			int powerUpType;
			Vector3 carPos;
			int carLane;
			Quaternion rotation;
			int powerUpLane;
			int powerUpKind;
			int fireLane;
			Vector3 euler;
			Vector3 fireEuler;
			// The cursor moves before spawning. A CreationSpace change made below takes effect
			// from the next row.
			LastPos.z += CreationSpace;
			// Coin, rolled apart from the row type: past z 6000, 1 in 8. Its x is a lane 0..3
			// minus 1.5. Its z adds 5 plus half the spacing in integer division, e.g. 30 / 2 = 15
			// and 17 / 2 = 8.
			if(!((LastPos.z <= SikkaBegin) || (UnityEngine.Random.Range(0, 8) != 0)))
			{
				((Sikka) GameObject.Find(RuntimeServices.op_Addition("Sikka", SikkaPoolIndex)).collider.gameObject.GetComponent(typeof(Sikka))).ResetSikka(UnityEngine.Random.Range(0, 4) - 1.5f, LastPos.z + 5 + (CreationSpace / 2));
				SikkaPoolIndex++;
				if(SikkaPoolIndex > 6)
				{
					SikkaPoolIndex = 1;
				}
			}
			// A police block needs this object to be more than 15 past the last block and past z
			// 500, plus a 1 in 10 roll. Otherwise the row gets a tank or a car, so it holds one of
			// the three.
			if(!(PoliceBlockZ + 15 >= transform.position.z) && UnityEngine.Random.Range(0, 10) == 0 && !(transform.position.z <= 500))
			{
				// Block size grows with distance: 2 cars below z 11000, 3 below 18000, and 4
				// beyond.
				if(!((transform.position.z >= 11000)))
				{
					PolicoBlock(2, LastPos.z);
				}
				else if(!((transform.position.z >= 18000)))
				{
					PolicoBlock(3, LastPos.z);
				}
				else
				{
					PolicoBlock(4, LastPos.z);
				}
				if(isFirstPoliceBlock)
				{
					isFirstPoliceBlock = false;
					LevelMenu.SlowMotionZ = LastPos.z - 13;
				}
			}
			else if(!((LastPos.z <= TankBegin) || (UnityEngine.Random.Range(0, 100) > TankDarsad)))
			{
				// The threshold grows by 0.015 per tank row and is capped at 80 only here, so
				// growth in the car branch can push it past 80 until the next tank.
				TankDarsad += 0.015f;
				if(TankDarsad > 80)
				{
					TankDarsad = 80;
				}
				tankPos = LastPos;
				// Lanes 1..3, with a shift of -0.5 from the -1.5 origin, give x -1, 0 or 1,
				// between the car lanes.
				tankLane = UnityEngine.Random.Range(1, 4);
				tankPos.x += tankLane - 0.5f;
				if(TankPoolIndex == 1)
				{
					Tank1.active= true;
					((TankFixed) Tank1.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 2)
				{
					Tank2.active= true;
					((TankFixed) Tank2.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 3)
				{
					Tank3.active= true;
					((TankFixed) Tank3.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 4)
				{
					Tank4.active= true;
					((TankFixed) Tank4.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 5)
				{
					Tank5.active= true;
					((TankFixed) Tank5.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 6)
				{
					Tank6.active= true;
					((TankFixed) Tank6.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 7)
				{
					Tank7.active= true;
					((TankFixed) Tank7.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 8)
				{
					Tank8.active= true;
					((TankFixed) Tank8.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 9)
				{
					Tank9.active= true;
					((TankFixed) Tank9.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 10)
				{
					Tank10.active= true;
					((TankFixed) Tank10.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 11)
				{
					Tank11.active= true;
					((TankFixed) Tank11.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				else if(TankPoolIndex == 12)
				{
					Tank12.active= true;
					((TankFixed) Tank12.collider.gameObject.GetComponent(typeof(TankFixed))).ResetCar(tankPos.x, tankPos.z);
				}
				// Wrapping keeps the index within 1..12; an index outside that range would match
				// no branch above and place nothing.
				TankPoolIndex++;
				if(TankPoolIndex > 12)
				{
					TankPoolIndex = 1;
				}
				if(isFirstTank)
				{
					isFirstTank = false;
					LevelMenu.SlowMotionZ = tankPos.z - 12;
				}
				// 1 in 5 tank rows also get a power-up on the far side: x 1.5 when the tank is
				// left of centre, otherwise -1.5, so a tank at x 0 sends it left.
				if(UnityEngine.Random.Range(0, 5) == 0)
				{
					powerUpPos = tankPos;
					if(!(powerUpPos.x >= 0))
					{
						powerUpPos.x = 1.5f;
					}
					else
					{
						powerUpPos.x = -1.5f;
					}
					powerUpPos.y = 0.12f;
					// Kinds are 0 turbo, 1 repair, 2 shield and 3 fire. A locked kind places
					// nothing, and there is no reroll.
					powerUpType = UnityEngine.Random.Range(0, 4);
					if(powerUpType == 0)
					{
						if(IsPU_Speed_Enabled)
						{
							GameObject.Find(RuntimeServices.op_Addition("PU_Turbo", PU_TurboIndex)).transform.position = powerUpPos;
							PU_TurboIndex++;
							if(PU_TurboIndex > 3)
							{
								PU_TurboIndex = 1;
							}
						}
					}
					else if(powerUpType == 1)
					{
						if(IsPU_Repair_Enabled)
						{
							GameObject.Find(RuntimeServices.op_Addition("PU_Repair", PU_RepairIndex)).transform.position = powerUpPos;
							PU_RepairIndex++;
							if(PU_RepairIndex > 3)
							{
								PU_RepairIndex = 1;
							}
						}
					}
					else if(powerUpType == 2)
					{
						if(IsPU_Shield_Enabled)
						{
							GameObject.Find(RuntimeServices.op_Addition("PU_Shield", PU_ShieldIndex)).transform.position = powerUpPos;
							PU_ShieldIndex++;
							if(PU_ShieldIndex > 3)
							{
								PU_ShieldIndex = 1;
							}
						}
					}
					else if(IsPU_Fire_Enabled)
					{
						GameObject.Find(RuntimeServices.op_Addition("PU_Fire", PU_FireIndex)).transform.position = powerUpPos;
						PU_FireIndex++;
						if(PU_FireIndex > 3)
						{
							PU_FireIndex = 1;
						}
					}
				}
			}
			else
			{
				// Car row; past TankBegin the tank threshold also grows here, with no cap.
				if(!((LastPos.z <= TankBegin)))
				{
					TankDarsad += 0.015f;
				}
				carPos = LastPos;
				// Lanes 0..3 from the -1.5 origin give x -1.5, -0.5, 0.5 or 1.5.
				carLane = UnityEngine.Random.Range(0, 4);
				carPos.x += carLane;
				rotation = transform.rotation;
				if(CarAPoolIndex == 1)
				{
					Car1.active= true;
					((CarTasadof) Car1.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 2)
				{
					Car2.active= true;
					((CarTasadof) Car2.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 3)
				{
					Car3.active= true;
					((CarTasadof) Car3.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 4)
				{
					Car4.active= true;
					((CarTasadof) Car4.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 5)
				{
					Car5.active= true;
					((CarTasadof) Car5.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 6)
				{
					Car6.active= true;
					((CarTasadof) Car6.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 7)
				{
					Car7.active= true;
					((CarTasadof) Car7.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 8)
				{
					Car8.active= true;
					((CarTasadof) Car8.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 9)
				{
					Car9.active= true;
					((CarTasadof) Car9.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 10)
				{
					Car10.active= true;
					((CarTasadof) Car10.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 11)
				{
					Car11.active= true;
					((CarTasadof) Car11.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				else if(CarAPoolIndex == 12)
				{
					Car12.active= true;
					((CarTasadof) Car12.collider.gameObject.GetComponentInChildren(typeof(CarTasadof))).ResetCar(carPos.x, carPos.z);
				}
				CarAPoolIndex++;
				if(CarAPoolIndex > 12)
				{
					CarAPoolIndex = 1;
				}
				// 1 in 5 car rows get a power-up. Its lane is rerolled up to three times while it
				// matches the car's lane, so it can still share that lane after the last roll.
				if(UnityEngine.Random.Range(0, 5) == 0)
				{
					carPos = LastPos;
					powerUpLane = UnityEngine.Random.Range(0, 4);
					if(powerUpLane == carLane)
					{
						powerUpLane = UnityEngine.Random.Range(0, 4);
					}
					if(powerUpLane == carLane)
					{
						powerUpLane = UnityEngine.Random.Range(0, 4);
					}
					if(powerUpLane == carLane)
					{
						powerUpLane = UnityEngine.Random.Range(0, 4);
					}
					carPos.x += powerUpLane;
					carPos.y = 0.12f;
					rotation = transform.rotation;
					euler = rotation.eulerAngles;
					euler.x = -90;
					rotation.eulerAngles = euler;
					// Only turbo, repair and shield here; fire comes from the branch below.
					powerUpKind = UnityEngine.Random.Range(0, 3);
					if(powerUpKind == 0)
					{
						if(IsPU_Speed_Enabled)
						{
							GameObject.Find(RuntimeServices.op_Addition("PU_Turbo", PU_TurboIndex)).transform.position = carPos;
							PU_TurboIndex++;
							if(PU_TurboIndex > 3)
							{
								PU_TurboIndex = 1;
							}
						}
					}
					else if(powerUpKind == 1)
					{
						if(IsPU_Repair_Enabled)
						{
							GameObject.Find(RuntimeServices.op_Addition("PU_Repair", PU_RepairIndex)).transform.position = carPos;
							PU_RepairIndex++;
							if(PU_RepairIndex > 3)
							{
								PU_RepairIndex = 1;
							}
						}
					}
					else if(IsPU_Shield_Enabled)
					{
						GameObject.Find(RuntimeServices.op_Addition("PU_Shield", PU_ShieldIndex)).transform.position = carPos;
						PU_ShieldIndex++;
						if(PU_ShieldIndex > 3)
						{
							PU_ShieldIndex = 1;
						}
					}
				}
				else if(UnityEngine.Random.Range(0, 20) == 0 && IsPU_Fire_Enabled)
				{
					// If no power-up was rolled, 1 in 20 rows get an unlocked fire pickup, using
					// the same three rerolls to avoid the car's lane.
					carPos = LastPos;
					fireLane = UnityEngine.Random.Range(0, 4);
					if(fireLane == carLane)
					{
						fireLane = UnityEngine.Random.Range(0, 4);
					}
					if(fireLane == carLane)
					{
						fireLane = UnityEngine.Random.Range(0, 4);
					}
					if(fireLane == carLane)
					{
						fireLane = UnityEngine.Random.Range(0, 4);
					}
					carPos.x += fireLane;
					carPos.y = 0.12f;
					rotation = transform.rotation;
					fireEuler = rotation.eulerAngles;
					fireEuler.x = -90;
					rotation.eulerAngles = fireEuler;
					GameObject.Find(RuntimeServices.op_Addition("PU_Fire", PU_FireIndex)).transform.position = carPos;
					PU_FireIndex++;
					if(PU_FireIndex > 3)
					{
						PU_FireIndex = 1;
					}
				}
			}
			// At z 1700 or below, CreationSpace keeps its current value, 30 at start.
			if(transform.position.z > 22000)
			{
				CreationSpace = 13;
			}
			else if(transform.position.z > 5700)
			{
				CreationSpace = 17;
			}
			else if(!(transform.position.z <= 1700))
			{
				CreationSpace = 23;
			}
			// Unlock checks add the saved TotalScore to this run's score, and they run only on
			// frames that add a row. Each check blocks itself once it has fired. If several fire
			// in one frame, GameStatus keeps the last one.
			if(!((TotalScore + CarControl.Score.Get() <= 10000) || (GUI_Life.LifeMax != 1)))
			{
				GameObject.Find("Txt_Score").audio.Play();
				// The first life unlock raises LifeMax from 1 to 2 and refills Life to match.
				GUI_Life.LifeMax += 1;
				GUI_Life.Life = GUI_Life.LifeMax;
				PlayerPrefs.SetInt("LifeMax", (int)UnityEngine.Mathf.Round(GUI_Life.LifeMax));
				LevelMenu.GameStatus = "Unlock_Life";
				UnlockTime = 0;
			}
			// The later unlocks follow the same pattern: repair past 20000, speed past 35000,
			// shield past 120000 and fire past 280000. Each saves its flag as 1 under the key that
			// Start reads.
			if(!((TotalScore + CarControl.Score.Get() <= 20000) || IsPU_Repair_Enabled))
			{
				GameObject.Find("Txt_Score").audio.Play();
				IsPU_Repair_Enabled = true;
				PlayerPrefs.SetInt("IsRepair", 1);
				LevelMenu.GameStatus = "Unlock_Repair";
				UnlockTime = 0;
			}
			if(!((TotalScore + CarControl.Score.Get() <= 35000) || IsPU_Speed_Enabled))
			{
				GameObject.Find("Txt_Score").audio.Play();
				IsPU_Speed_Enabled = true;
				PlayerPrefs.SetInt("IsSpeed", 1);
				LevelMenu.GameStatus = "Unlock_Speed";
				UnlockTime = 0;
			}
			if(!((TotalScore + CarControl.Score.Get() <= 60000) || (GUI_Life.LifeMax >= 3)))
			{
				GameObject.Find("Txt_Score").audio.Play();
				// Sets LifeMax to 3 without refilling Life. A score that crosses 10000 and 60000
				// in one frame applies the first life unlock and then this one.
				GUI_Life.LifeMax = 3;
				PlayerPrefs.SetInt("LifeMax", 3);
				LevelMenu.GameStatus = "Unlock_Life";
				UnlockTime = 0;
			}
			if(!((TotalScore + CarControl.Score.Get() <= 120000) || IsPU_Shield_Enabled))
			{
				GameObject.Find("Txt_Score").audio.Play();
				IsPU_Shield_Enabled = true;
				PlayerPrefs.SetInt("IsShield", 1);
				LevelMenu.GameStatus = "Unlock_Shield";
				UnlockTime = 0;
			}
			if(!((TotalScore + CarControl.Score.Get() <= 280000) || IsPU_Fire_Enabled))
			{
				GameObject.Find("Txt_Score").audio.Play();
				IsPU_Fire_Enabled = true;
				PlayerPrefs.SetInt("IsFire", 1);
				LevelMenu.GameStatus = "Unlock_Fire";
				UnlockTime = 0;
			}
		}
	}

	/// <summary>
	/// Places a police roadblock of CarCount cars at z ZZ, using six slots from x -2.5 to 2.5. It
	/// records ZZ as PoliceBlockZ, picks one of six patterns for the count, then assigns
	/// CarPolicFixed1, 2, … to the chosen slots from left to right.
	/// </summary>
	public virtual void PolicoBlock(int CarCount, float ZZ)
	{
		bool farLeft;
		bool left;
		bool centerLeft;
		bool centerRight;
		bool right;
		bool farRight;
		int pattern;
		int policeIndex;
		if(!(PoliceBlockZ + 15 >= transform.position.z))
		{
			PoliceBlockZ = (int) ZZ;
			farLeft = false;
			left = false;
			centerLeft = false;
			centerRight = false;
			right = false;
			farRight = false;
			// A CarCount other than 2, 3 or 4 fills no slot, but PoliceBlockZ has already been
			// updated.
			pattern = UnityEngine.Random.Range(0, 6);
			// Two-car patterns use only the four inner slots, so street width does not affect
			// them.
			if(CarCount == 2)
			{
				if(pattern == 0)
				{
					left = true;
					centerLeft = true;
				}
				else if(pattern == 1)
				{
					left = true;
					centerRight = true;
				}
				else if(pattern == 2)
				{
					left = true;
					right = true;
				}
				else if(pattern == 3)
				{
					centerLeft = true;
					centerRight = true;
				}
				else if(pattern == 4)
				{
					centerLeft = true;
					right = true;
				}
				else if(pattern == 5)
				{
					centerRight = true;
					right = true;
				}
			}
			else if(CarCount == 3)
			{
				if(pattern == 0)
				{
					farLeft = true;
					left = true;
					centerLeft = true;
				}
				else if(pattern == 1)
				{
					left = true;
					centerRight = true;
					right = true;
				}
				else if(pattern == 2)
				{
					left = true;
					right = true;
					farRight = true;
				}
				else if(pattern == 3)
				{
					centerLeft = true;
					centerRight = true;
					right = true;
				}
				else if(pattern == 4)
				{
					left = true;
					centerLeft = true;
					right = true;
				}
				else if(pattern == 5)
				{
					centerRight = true;
					right = true;
					farRight = true;
				}
			}
			else if(CarCount == 4)
			{
				// Every four-car pattern uses an outer slot. On a narrow street, pattern 2 places
				// only the left and right cars.
				if(pattern == 0)
				{
					farLeft = true;
					left = true;
					centerLeft = true;
					right = true;
				}
				else if(pattern == 1)
				{
					left = true;
					centerRight = true;
					right = true;
					farRight = true;
				}
				else if(pattern == 2)
				{
					farLeft = true;
					left = true;
					right = true;
					farRight = true;
				}
				else if(pattern == 3)
				{
					farLeft = true;
					centerLeft = true;
					centerRight = true;
					right = true;
				}
				else if(pattern == 4)
				{
					left = true;
					centerLeft = true;
					right = true;
					farRight = true;
				}
				else if(pattern == 5)
				{
					farLeft = true;
					centerLeft = true;
					centerRight = true;
					farRight = true;
				}
			}
			// The index advances only for cars actually placed. For example, left, centerRight and
			// right take CarPolicFixed1 at -1.5, 2 at 0.5 and 3 at 1.5.
			policeIndex = 1;
			// Outer slots at ±2.5 are filled only when StreetCreator.CreatedStreetWidth is above
			// 1.5; a skipped slot uses no pool object.
			if(farLeft && !(StreetCreator.CreatedStreetWidth <= 1.5f))
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(-2.5f, ZZ);
				policeIndex++;
			}
			if(left)
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(-1.5f, ZZ);
				policeIndex++;
			}
			if(centerLeft)
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(-0.5f, ZZ);
				policeIndex++;
			}
			if(centerRight)
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(0.5f, ZZ);
				policeIndex++;
			}
			if(right)
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(1.5f, ZZ);
				policeIndex++;
			}
			if(farRight && !(StreetCreator.CreatedStreetWidth <= 1.5f))
			{
				((CarPoliseFixed) GameObject.Find(RuntimeServices.op_Addition("CarPolicFixed", policeIndex)).collider.gameObject.GetComponent(typeof(CarPoliseFixed))).ResetCar(2.5f, ZZ);
				policeIndex++;
			}
		}
	}
}
