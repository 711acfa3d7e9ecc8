/*
 * Drives the main menu and level selection through typed clicks and keys, then checks printed
 * lines, PlayerPrefs values and which objects are active. Each test begins from a freshly started
 * program with PlayerPrefs cleared, and values stored during a test persist across the scene loads
 * it triggers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void PlayLoadsLevelSelection () {
		Assert.Contains ("scene LevelSelection loaded", Run ("click MainMenu OnPlay"));
	}

	[Fact]
	public void MainMenuShowsAdsOpensStoreAndStoresLanguage () {
		// Read from Printed because the banner and interstitial are set up when the main menu
		// first loads.
		Assert.Contains ("ad: initBanner banner TopCenter\nad: loadAd interstitialOnStart", Printed);
		Assert.Contains ("ad: showBanner", Printed);
		string links = Run ("click MainMenu OnRateus", "click MainMenu OnMore", "click MainMenu OnLanguage 2");
		// Rate us and More each open one store page, and the language button opens none.
		Assert.Equal (2, Count (links, "open https://store.example/apps/dev?id="));
		Assert.Equal (2, PlayerPrefs.GetInt ("language"));
	}

	[Fact]
	public void BackButtonAsksBeforeQuitting () {
		Assert.Contains ("ad: showAd interstitialOnStart\nExit shown", Run ("key escape"));
		Run ("click MainMenu ExitNo");
		Assert.False (Shown ("Exit"));
		Assert.False (Engine.Quit);
		Run ("key escape", "click MainMenu ExitYes");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void FirstVisitUnlocksLevelZeroAndShowsStartAd () {
		Assert.Contains ("ad: showAd interstitialOnStart", Run ("click MainMenu OnPlay"));
		// Lock i stays shown while i is at least lastunlock, so with lastunlock 1 only Lock 0 is
		// hidden.
		Assert.Equal (1, PlayerPrefs.GetInt ("lastunlock"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
		Assert.Equal (new[] { false, true, true, true, true, true, true, true }, Enumerable.Range (0, 8).Select (i => Shown ("Lock " + i)));
		Assert.True (Shown ("Pressed 0"));
		Level (0);
		Assert.DoesNotContain ("interstitialOnStart", Run ("click GameManager OnLevelNext"));
	}

	[Fact]
	public void OnLevelHighlightsOnlyThatLevel () {
		Run ("click MainMenu OnPlay", "click LevelSelection OnLevel 3");
		Assert.Equal (new[] { 3 }, Enumerable.Range (0, 8).Where (i => Shown ("Pressed " + i)));
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void LockedLevelShowsUnlockDialogue () {
		PlayerPrefs.SetInt ("lastunlock", 3);
		// With lastunlock 3 the stored level 3 is locked; at 4 it opens, and level 3 is still
		// selected after the trip back to MainMenu.
		Run ("click MainMenu OnPlay", "click LevelSelection OnLevel 3");
		Assert.DoesNotContain ("scene Objective", Run ("click LevelSelection OnLevelSelect"));
		Assert.True (Shown ("UnlockDialogue"));
		Run ("click LevelSelection OnOkUnlockDialogue");
		Assert.False (Shown ("UnlockDialogue"));
		Assert.Contains ("scene MainMenu loaded", Run ("click LevelSelection onBack"));
		PlayerPrefs.SetInt ("lastunlock", 4);
		Assert.Contains ("scene Objective loaded", Run ("click MainMenu OnPlay", "click LevelSelection OnLevelSelect"));
	}
}
