/*
 * xUnit facts for how a level opens, pauses, completes, fails and hands over to other scenes, read
 * from the printed lines of typed commands. Static state such as GameConstants, Time.timeScale and
 * PlayerPrefs is dirtied or read directly to check what a load resets and what a completion saves.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : Play {

	[Fact]
	public void ObjectiveOpensWithMusicAndResetsTheLevelState () {
		// Leftover flags, count and a zero timeScale are set before the load to show that opening
		// the level resets them.
		GameConstants.key1 = GameConstants.B1 = GameConstants.B2 = true;
		GameConstants.EnemyCount = 5;
		Time.timeScale = 0;
		string opened = Level (0);
		Assert.Contains ("scene Objective loaded\nad: hideBanner\nMain Camera: music GP", opened);
		Assert.Contains ("ad: loadAd interstitialOnGpEnd", opened);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseDialog") || Shown ("CompleteDialog") || Shown ("FailedDialog"));
		Assert.False (GameConstants.key1 || GameConstants.B1 || GameConstants.B2);
		Assert.Equal (0, GameConstants.EnemyCount);
	}

	[Fact]
	public void PauseHaltsTimeUntilResume () {
		Level (0);
		Run ("move \"_Ninja 6\" 0 0 12", "click GameManager OnPause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseDialog"));
		// With timeScale 0 each frame's deltaTime is 0, so the archer's timer does not run during
		// 3 s of frames.
		Assert.DoesNotContain ("Shoot", Run ("wait 3"));
		Run ("click GameManager OnResume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseDialog"));
		Assert.Contains ("Archer: Animator Shoot", Run ("wait 1"));
	}

	[Fact]
	public void DialogButtonsLoadTheirScenes () {
		Level (0);
		// Leaving from the pause dialog shows the interstitial before the scene loads.
		Assert.Matches ("(?s)showAd interstitialOnGpEnd.*scene Objective loaded", Run ("click GameManager OnPauseRestart"));
		Assert.Matches ("(?s)showAd interstitialOnGpEnd.*scene MainMenu loaded", Run ("click GameManager OnPauseMain"));
		Level (0);
		Assert.Contains ("scene LevelSelection loaded", Run ("click GameManager OnLevelNext"));
		Level (0);
		Assert.Contains ("scene Objective loaded", Run ("click GameManager OnLevelRestart"));
		Assert.Contains ("scene MainMenu loaded", Run ("click GameManager OnLevelMain"));
	}

	[Fact]
	public void CheckpointCompletesTheLevelOnceAndUnlocksTheNext () {
		Level (0);
		string done = Run ("touch \"_Ninja 6\" Checkpoint");
		Assert.Contains ("Main Camera: music stopped\nMain Camera: sound LC\nCompleteDialog shown\nad: showBanner\nad: showAd interstitialOnGpEnd", done);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("lastunlock"));
		// A second touch of the checkpoint plays no completion sound.
		Assert.DoesNotContain ("LC", Run ("touch \"_Ninja 6\" Checkpoint"));
		Run ("click GameManager OnLevelNext");
		Assert.False (Shown ("Lock 1"));
		Assert.Contains ("scene Objective loaded", Run ("click LevelSelection OnLevel 1", "click LevelSelection OnLevelSelect"));
	}

	[Fact]
	public void CompletingNeverLowersTheUnlock () {
		// Rows are (level, before, after): lastunlock only rises, from 7 to 8 and never below 8.
		foreach (var (level, before, after) in new[] { (6, 7, 8), (2, 8, 8), (7, 8, 8) }) {
			Level (level, before);
			Run ("touch \"_Ninja 6\" Checkpoint");
			Assert.Equal (after, PlayerPrefs.GetInt ("lastunlock"));
		}
	}

	[Fact]
	public void LevelFailShowsItsDialogAndUnlocksNothing () {
		Level (0);
		string failed = Run ("click GameManager LevelFail");
		Assert.Contains ("Main Camera: sound LF\nFailedDialog shown\nad: showBanner\nad: showAd interstitialOnGpEnd", failed);
		// A failed level leaves lastunlock at 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("lastunlock"));
	}

	[Fact]
	public void DigitKeysLoadBuildIndices () {
		Level (0);
		Assert.Contains ("scene Objective loaded", Run ("key 8"));
		// Keys 7, 6 and 5 ask for indices 3, 4 and 5, past the three scenes in the build.
		Assert.Contains ("scene 3 is not in the build", Run ("key 7"));
		Assert.Contains ("scene 4 is not in the build", Run ("key 6"));
		Assert.Contains ("scene 5 is not in the build", Run ("key 5"));
		Assert.Contains ("scene LevelSelection loaded", Run ("key 9"));
		Level (0);
		Assert.Contains ("scene MainMenu loaded", Run ("key 0"));
	}
}
