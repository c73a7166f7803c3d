/*
 * Holds the player's progress in memory: three ship slots, which of eight ships are unlocked, the
 * core count, and scores for 50 levels. GetInstance creates the one shared instance and loads it
 * from PlayerPrefs. The setters change only memory until Store writes every value back and calls
 * PlayerPrefs.Save.
 */
using UnityEngine;

public class PPAccess {

	static private PPAccess _instance;

	const int LEVEL_COUNT = 50;
	const int SHIP_COUNT = 8;

	private ShipCombo[] Ships = new ShipCombo[3];
	private bool[] UnlockedShips = new bool[SHIP_COUNT];
	private int Cores;
	private int[] LevelScores = new int[LEVEL_COUNT];

	protected PPAccess () {
	}

	/// <summary>
	/// The first call loads the saved progress, so a Store before any Load keeps what was saved.
	/// </summary>
	static public PPAccess GetInstance () {
		if (_instance == null) {
			_instance = new PPAccess ();
			_instance.Load ();
		}
		return _instance;
	}

	public void Load () {
		for (int i = 0; i < Ships.Length; i++) {
			// The keys are Ship1Type to Ship3Type and Ship1Weapon to Ship3Weapon. A missing key
			// gives 0.
			Ships[i].ShipType = PlayerPrefs.GetInt ("Ship" + (i + 1) + "Type", 0);
			Ships[i].WeaponType = PlayerPrefs.GetInt ("Ship" + (i + 1) + "Weapon", 0);
		}
		// Ship 0 is always unlocked.
		for (int i = 0; i < SHIP_COUNT; i++) {
			// Only a stored 1 counts as unlocked. Index 0 is unlocked whatever is saved.
			UnlockedShips[i] = i == 0 || PlayerPrefs.GetInt ("ShipUnlocked" + i, 0) == 1;
		}
		Cores = PlayerPrefs.GetInt ("Cores", 0);
		for (int i = 0; i < LEVEL_COUNT; i++) {
			LevelScores[i] = PlayerPrefs.GetInt ("LevelScore" + i, 0);
		}
	}

	public void Store () {
		for (int i = 0; i < Ships.Length; i++) {
			PlayerPrefs.SetInt ("Ship" + (i + 1) + "Type", Ships[i].ShipType);
			PlayerPrefs.SetInt ("Ship" + (i + 1) + "Weapon", Ships[i].WeaponType);
		}
		for (int i = 0; i < SHIP_COUNT; i++) {
			PlayerPrefs.SetInt ("ShipUnlocked" + i, UnlockedShips[i] ? 1 : 0);
		}
		PlayerPrefs.SetInt ("Cores", Cores);
		for (int i = 0; i < LEVEL_COUNT; i++) {
			PlayerPrefs.SetInt ("LevelScore" + i, LevelScores[i]);
		}
		// Until Save runs, the values are only in PlayerPrefs' memory.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Slots are 1 to 3.
	/// </summary>
	public ShipCombo GetShip (int slot) {
		// Slot 1 maps to index 0. Slot 0 or 4 throws IndexOutOfRangeException.
		return Ships[slot - 1];
	}

	public void SetShip (ShipCombo combo, int slot) {
		Ships[slot - 1] = combo;
	}

	public bool GetUnlockedShip (int index) {
		return UnlockedShips[index];
	}

	public void SetShipUnlock (int index) {
		UnlockedShips[index] = true;
	}

	public int GetCores () {
		return Cores;
	}

	public void AddCores (int amount) {
		Cores += amount;
	}

	public void SubtractCores (int amount) {
		Cores -= amount;
	}

	public int GetLevelScores (int level) {
		return LevelScores[level];
	}

	public void SetLevelScore (int level, int score) {
		LevelScores[level] = score;
	}

	public int[] GetAllScores () {
		// The stored array itself is returned, so a caller that changes it changes the scores that
		// Store will save.
		return LevelScores;
	}

}
