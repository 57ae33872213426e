/*
 * Checks the main menu scene end to end through the Game harness: each test builds a Game, drives
 * it with text commands such as "click path", "wait seconds" or "key name", then asserts on stored
 * preferences, object activity, label text and the log lines returned by NewLines. Button actions
 * are asserted only after a wait, and close actions are checked both before and after their delay.
 * The last tests call the purchase and video ad entry points directly and check the callbacks they
 * produce.
 */
using System.Collections.Generic;
using AlnoTro;
using SelteMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void FirstLaunchSetsUpAndASecondKeepsTheCoins ()
	{
		var game = new Game ();
		// A first launch is expected to seed 500 coins and turn both the sound and music flags on.
		Assert.Equal (500, Game.Pref ("userCurrency"));
		Assert.Equal (1, Game.Pref ("isSoundOn"));
		Assert.Equal (1, Game.Pref ("isMusicOff"));
		List<string> lines = game.NewLines ();
		Assert.Contains ("ads: initialised offline", lines);
		Assert.Contains ("ads: screen log: MainMenu / Launched / LaunchScene", lines);
		Assert.Contains (lines, l => l.StartsWith ("notification: #1") && l.EndsWith ("repeating every 86400 s"));
		Assert.Contains ("billing: started, results go to InAppPurchases", lines);
		Assert.Contains ("log: store: initialised with 7 goods and 4 currency packs", lines);

		// With fresh set to false the stored value must survive, so 120 stays instead of being
		// reset to the 500 start amount.
		PlayerPrefs.SetInt ("userCurrency", 120);
		game = new Game (fresh: false);
		Assert.Equal (120, Game.Pref ("userCurrency"));
	}

	[Fact]
	public void PlayLoadsSceneOneAfterTheButtonsDelay ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnPlay");
		// The scene load is deferred, so nothing is logged until the wait below passes.
		Assert.DoesNotContain ("scene: loaded 1", game.NewLines ());
		game.Do ("wait 0.2");
		List<string> lines = game.NewLines ();
		Assert.Contains ("sound: selectionScreen at volume 1", lines);
		Assert.Contains ("scene: loaded 1", lines);
		Assert.True (game.Active ("Canvas/LevelSelection"));
	}

	[Fact]
	public void StoreSwitchesCategoriesScrollsAndCloses ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnStore", "wait 0.2");
		Assert.Equal ("ADONS", game.Text ("Canvas/Store/lblCateName"));
		Assert.Equal ("500", game.Text ("Canvas/Store/lblCoinCount"));
		string[,] categories = { { "btnCoin", "COINS", "gridCoins" }, { "btnPowerUp", "POWER-UPS", "gridPowerUps" }, { "btnMachine", "CASHIER MACHINES", "gridMachines" }, { "btnAdon", "ADONS", "gridAdons" } };
		// Each pass clicks one category and checks its grid is shown while the next one, wrapping
		// from index 3 back to 0, is hidden.
		for (int i = 0; i < 4; i++) {
			game.Do ("click Canvas/Store/" + categories [i, 0]);
			Assert.Equal (categories [i, 1], game.Text ("Canvas/Store/lblCateName"));
			Assert.True (game.Active ("Canvas/Store/" + categories [i, 2]));
			Assert.False (game.Active ("Canvas/Store/" + categories [(i + 1) % 4, 2]));
		}
		Scrollbar scroll = game.Find ("Canvas/Store/scrollBar").GetComponent<Scrollbar> ();
		// Three left steps then three right steps land on the asserted scroll values, compared to
		// four decimal places.
		game.Do ("click Canvas/Store/btnLeft", "click Canvas/Store/btnLeft", "click Canvas/Store/btnLeft");
		Assert.Equal (0.8689097f, scroll.value, 4);
		game.Do ("click Canvas/Store/btnRight", "click Canvas/Store/btnRight", "click Canvas/Store/btnRight");
		Assert.Equal (0.349f, scroll.value, 4);
		game.Do ("click Canvas/Store/btnClose");
		// Closing is delayed, so the panel is still active right after the click and gone after
		// 0.3 s.
		Assert.True (game.Active ("Canvas/Store"));
		game.Do ("wait 0.3");
		Assert.False (game.Active ("Canvas/Store"));
	}

	[Fact]
	public void SettingsFlipMusicSoundAndTutorial ()
	{
		// Starts with music on and sound on so that one click on each button flips both.
		var game = new Game (true, ("isMusicOff", 0), ("isSoundOn", 1));
		game.Do ("click Canvas/btnSettings", "wait 0.2");
		const string panel = "Canvas/Settings/background/";
		Assert.True (game.Active (panel + "btnMusic/offImg"));
		Assert.False (game.Active (panel + "btnSound/offImg"));
		game.Do ("click " + panel + "btnMusic", "click " + panel + "btnSound");
		Assert.False (game.Active (panel + "btnMusic/offImg"));
		Assert.True (game.Active (panel + "btnSound/offImg"));
		// The clicks are stored straight into the preferences and applied to the background and
		// effects audio sources.
		Assert.Equal (1, Game.Pref ("isMusicOff"));
		Assert.Equal (0, Game.Pref ("isSoundOn"));
		Assert.Equal (1, game.Find ("MusicManager/bgMusic").GetComponent<AudioSource> ().volume);
		Assert.Equal (0, game.Find ("MusicManager").GetComponent<AudioSource> ().volume);
		game.Do ("click " + panel + "btnTutorialOn");
		Assert.Equal ("OFF", game.Text (panel + "btnTutorialOn/lblOn"));
		game.Do ("click Canvas/Settings/btnCross");
		Assert.False (game.Active ("Canvas/Settings"));
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInFirst ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnLeaderB", "wait 0.2");
		Assert.Contains ("play games: signed in", game.NewLines ());
		// The first click only signs in; the repeat clicks then reach the leaderboard and
		// achievements calls.
		game.Do ("click Canvas/btnLeaderB", "wait 0.2", "click Canvas/btnAchi", "wait 0.2");
		List<string> lines = game.NewLines ();
		Assert.Contains (lines, l => l.StartsWith ("play games: leaderboard YOUR_LEADERBOARD_ID: "));
		Assert.Contains (lines, l => l.StartsWith ("play games: achievements: "));
	}

	[Fact]
	public void MoreAppsReachesTheAdsSdk ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnMoreApps", "wait 0.2");
		Assert.Contains ("ads: more apps", game.NewLines ());
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting ()
	{
		var game = new Game ();
		game.Do ("key Escape");
		// Escape opens a two-button confirm popup, without the single Okay button.
		Assert.Equal ("Quit Game!", game.Text ("Canvas/CustomPopUp(Clone)/lblTitle"));
		Assert.True (game.Active ("Canvas/CustomPopUp(Clone)/btnYes") && game.Active ("Canvas/CustomPopUp(Clone)/btnNo"));
		Assert.False (game.Active ("Canvas/CustomPopUp(Clone)/btnOkay"));
		Assert.Contains ("ads: interstitial at GamePlay1", game.NewLines ());
		// Execute reports whether the click could be carried out; after No the cloned popup must
		// be gone.
		Assert.True (game.Player.Execute ("click Canvas/CustomPopUp(Clone)/btnNo"));
		Assert.Null (game.Child ("Canvas", "CustomPopUp"));
		game.Do ("key Escape");
		// After a second Escape, clicking Yes is expected to return false.
		Assert.False (game.Player.Execute ("click Canvas/CustomPopUp(Clone)/btnYes"));
	}

	/// <summary>
	/// Receiver that records only the last cancelled SKU, so the test can see that purchases come
	/// back cancelled.
	/// </summary>
	class Buyer : MonoBehaviour, IinAppPurchaseEvents
	{
		public string cancelled;
		public void PurchaseSuccessful (string sku) { }
		public void PurchaseFailed (string sku, string errorMessage) { }
		public void PurchaseCancelled (string sku) { cancelled = sku; }
	}

	[Fact]
	public void PurchasesComeBackUnpaid ()
	{
		var game = new Game ();
		Buyer buyer = new GameObject ("buyer").AddComponent<Buyer> ();
		InAppPurchases.PurchaseProduct ("noAds", buyer);
		Assert.Equal ("noAds", buyer.cancelled);
		// Passing the main menu as the receiver is expected to log that the consume event is
		// missing.
		InAppPurchases.PurchaseProduct ("coins", game.Find ("Canvas/MainMenu").GetComponent<MainMenu> ());
		Assert.Contains ("log: consumePurchaseSucceededEvent is Null, InApps will not Work.", game.NewLines ());
		InAppPurchases.reStorePurchases (buyer);
		Assert.Contains ("billing: restore found no purchases", game.NewLines ());
	}

	[Fact]
	public void RewardedVideoRewardsTheReceiver ()
	{
		var game = new Game ();
		// Initialising in test mode and then again without it must leave both normal and rewarded
		// videos ready.
		PELDERIXUnityAds.initUnityAds ("video", true);
		Assert.Contains ("video ads: ready, rewards go to SelteMexInitializer, in test mode", game.NewLines ());
		PELDERIXUnityAds.initUnityAds ("video", false);
		Assert.True (PELDERIXUnityAds.isReady () && PELDERIXUnityAds.isRewardedReady ());
		PELDERIXUnityAds.showVideoAd ();
		PELDERIXUnityAds.showRewardedVideo ();
		List<string> lines = game.NewLines ();
		Assert.Contains ("video ads: video shown", lines);
		Assert.Contains ("log: At Unity Side, Reward Users", lines);
		Assert.Contains ("ads: reward granted", lines);
	}
}
