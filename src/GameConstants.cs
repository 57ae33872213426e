/*
 * Holds game-wide settings as public static fields: dialog titles and bodies, store tab labels,
 * on/off labels, purchase SKU ids, the free-coin reward amount, and leaderboard and achievement
 * ids. The fields are static and not readonly, so any script can read them without an instance and
 * can also overwrite them at runtime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SelteMex;
public class GameConstants : MonoBehaviour {

	public static string txtQuitTitle = "Quit Game!";
	public static string txtNoCoinTitle = "Out of Coins";
	public static string txtCongrats = "CONGRATULATIONS!";
	public static string txtItemLockedTitle = "Item Locked!";

	public static string txtNoCoinBody = "Would you like to buy Coins?";
	public static string txtItemLockedDesc = "Item will unlock at Level:";
	/// <summary>
	/// The number in this text is written separately from RewardCoins below, so changing one does
	/// not change the other.
	/// </summary>
	public static string txtRewarededFreeCoins = "You are awarded with 50 free Coins";
	public static string txtQuitDesc = "Do you really want to Exit game";
	public static string txtInappBody = "You have successfully purchased!";

	/// <summary>
	/// Starts with a space so it reads correctly when appended straight after another string.
	/// </summary>
	public static string txtUnlockBody = " unlocked, visit store to buy!";

	public static string txtCoins = "COINS";
	public static string txtAdons = "ADONS";
	public static string txtPowerUps = "POWER-UPS";
	public static string txtMachines = "CASHIER MACHINES";

	public static string txtOn = "ON";
	public static string txtOff = "OFF";

	public static string skuAdsFree		= string.Empty;
	public static string skuPurchaseAll = string.Empty;

	public static int RewardCoins = 50;


	// Leader Board Android Ids
	public static string idLeaderBoard = "YOUR_LEADERBOARD_ID";
	public static string idAchLevel35 = "YOUR_ACHIEVEMENT_LEVEL35_ID";
	public static string idAchLevel5  = "YOUR_ACHIEVEMENT_LEVEL5_ID";
	public static string idAchLevel10 = "YOUR_ACHIEVEMENT_LEVEL10_ID";
	public static string idAchLevel15 = "YOUR_ACHIEVEMENT_LEVEL15_ID";
	public static string idAchLevel20 = "YOUR_ACHIEVEMENT_LEVEL20_ID";
	public static string idAchLevel25 = "YOUR_ACHIEVEMENT_LEVEL25_ID";
	public static string idAchLevel30 = "YOUR_ACHIEVEMENT_LEVEL30_ID";
		
}
