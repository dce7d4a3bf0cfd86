/*
 * Static economy and progress values. Coins start at a fixed 1300 on each load, while energy is
 * saved in PlayerPrefs under "energy". Each of the three methods refreshes the stats labels, which
 * requires a StatsUIController to have started.
 */
using UnityEngine;

public static class GameStats  {

	public static int enemiesToKill;
	public static int coins;
	public static int energy;
	public static int currentLevel = 1;



	public static void LoadStats()
    {
		coins = 1300;
		energy = PlayerPrefs.GetInt("energy", 0);
		StatsUIController.UpdateUI();
	}



	public static void AddCoins(int c)
    {
		GameStats.coins += c;
		StatsUIController.UpdateUI();
	}




	public static void AddEnergy(int e)
    {
		energy += e;
		PlayerPrefs.SetInt("energy", energy);
		PlayerPrefs.Save();
		StatsUIController.UpdateUI();
	}
}
