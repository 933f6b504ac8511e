/*
 * Typed static properties over PlayerPrefs keys: ints pass straight through, bools are stored as 1
 * or 0, and Save only forwards to PlayerPrefs.Save.
 */
using UnityEngine;

//the saved game, kept in the engine's PlayerPrefs
public class UserPrefs
{
	public static int totalCoins
	{
		get { return PlayerPrefs.GetInt("totalCoins"); }
		set { PlayerPrefs.SetInt("totalCoins", value); }
	}

	public static int remainingUnlockAnimal
	{
		// An unset key reads 4, not 0, so a new game starts with four animals left to unlock.
		get { return PlayerPrefs.GetInt("remainingUnlockAnimal", 4); }
		set { PlayerPrefs.SetInt("remainingUnlockAnimal", value); }
	}

	public static bool isLionUnlock
	{
		get { return GetBool("isLionUnlock"); }
		set { SetBool("isLionUnlock", value); }
	}

	public static bool isElephantUnlock
	{
		get { return GetBool("isElephantUnlock"); }
		set { SetBool("isElephantUnlock", value); }
	}

	public static bool isRhinoUnlock
	{
		get { return GetBool("isRhinoUnlock"); }
		set { SetBool("isRhinoUnlock", value); }
	}

	public static bool isSnakeUnlock
	{
		get { return GetBool("isSnakeUnlock"); }
		set { SetBool("isSnakeUnlock", value); }
	}

	public static bool TutorialComplete
	{
		get { return GetBool("TutorialComplete"); }
		set { SetBool("TutorialComplete", value); }
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	private static bool GetBool(string key)
	{
		// Only a stored 1 reads true; 0, 2 or an unset key all read false.
		return PlayerPrefs.GetInt(key) == 1;
	}

	private static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
