/*
 * Checks the parking stages, their result windows, the popup and menu buttons and the image-effect
 * chain. Each test loads a level through Steps.Play, runs text steps against it, and reads back
 * the state left behind: active objects, PlayerPrefs, the timer, Time.timeScale and the engine
 * log. A second Play in the same test starts a new scene, but earlier log entries remain, so
 * assertions skip to the last entries.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class ParkingAndScreenTests
{
	/// <summary>
	/// Stage C4 uses index 3 of the location, target and cone arrays, and only that index is active
	/// at start.
	/// </summary>
	[Fact]
	public void P1_StageStart () {
		var s = Steps.Play("C4");
		Assert.Equal("Location[3]", s.At(s.car.gameObject));
		Assert.Equal(new[] { "targetObject[3]" }, Steps.Shown(s.location.targetObject));
		Assert.Equal(new[] { "conesObject[3]" }, Steps.Shown(s.location.conesObject));
	}

	/// <summary>
	/// Parking at once on C1 scores 5000, writes it to PlayerPrefs and the popup, leaves the timer
	/// at 60 and freezes time, with targets 0 and 1 then active.
	/// </summary>
	[Fact]
	public void P2_Parking () {
		var s = Steps.Play("C1", "touch:target");
		Assert.Equal(5000, PlayerPrefs.GetInt("Score"));
		Assert.Equal("5000", s.pop.score.text);
		Assert.True(s.pop.success.enabled);
		Assert.Equal(60, s.timer.myTimer);
		Assert.Equal(new[] { "targetObject[0]", "targetObject[1]" }, Steps.Shown(s.location.targetObject));
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// With Score preset to 1000, C1 after 61 seconds ends at 500 and drops the preset, while C2
	/// after 59 seconds ends at 6000, which is the preset plus 5000.
	/// </summary>
	[Fact]
	public void P2_FirstStageOverwritesLaterAddAndThe30UnitLine () {
		var s = Steps.Play("C1");
		PlayerPrefs.SetInt("Score", 1000);
		s.Then("wait:61", "touch:target");
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));

		s = Steps.Play("C2");
		PlayerPrefs.SetInt("Score", 1000);
		s.Then("wait:59", "touch:target");
		Assert.Equal(6000, PlayerPrefs.GetInt("Score"));
	}

	/// <summary>
	/// After C3 is parked, touching stage 4's target changes neither score nor the active targets.
	/// </summary>
	[Fact]
	public void P2_AnotherStagesTargetDoesNothing () {
		var s = Steps.Play("C3", "touch:target", "touch:target4");
		Assert.Equal(5000, PlayerPrefs.GetInt("Score"));
		Assert.Equal(5000, s.parking.score);
		Assert.Equal(new[] { "targetObject[2]", "targetObject[3]" }, Steps.Shown(s.location.targetObject));
	}

	/// <summary>
	/// Each obstacle hit takes 5 from the clock: 60 becomes 55 after hardals and 50 after traffic.
	/// </summary>
	[Fact]
	public void P3_Obstacles () {
		var s = Steps.Play("C1", "touch:hardals");
		Assert.InRange(s.timer.myTimer, 54.9f, 55);
		s.Then("touch:traffic");
		Assert.InRange(s.timer.myTimer, 49.9f, 50);
	}

	/// <summary>
	/// Ten seconds of waiting take the clock from 60 to 55, so it loses half a unit per second, and
	/// the bar size tracks myTimer / 60; another 111 seconds run it out, which shows the fail popup
	/// with Score0 and freezes time.
	/// </summary>
	[Fact]
	public void P4_ParkingClock () {
		var s = Steps.Play("C2", "wait:10");
		Assert.InRange(s.timer.myTimer, 54.9f, 55);
		Assert.Equal(s.timer.myTimer / 60, s.timer.bar.size, 3);
		s.Then("wait:111");
		Assert.True(s.pop.fail.enabled);
		Assert.Equal("Score0", s.pop.score.text);
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// Next goes through LoadingScene, which 2 seconds later sets MadLevel.arguments to the
	/// following stage and loads Parking. The lose window's restart goes through LoadingScene to
	/// MainLevel.
	/// </summary>
	[Fact]
	public void P5_ResultWindows () {
		var s = Steps.Play("C1", "touch:target", "set:win");
		Assert.Equal(new[] { "Window 1 Success!!!", "Box Star2", "Box Star2", "Box Star2", "Button next", "Button back" }, Engine.drawn);
		s.Then("click:next");
		Assert.Equal("LoadLevel \"LoadingScene\"", Steps.LastAsked());
		s.Then("wait:2");
		Assert.Equal("C2", MadLevel.arguments);
		Assert.Equal("LoadLevel \"Parking\"", Steps.LastAsked());
		s.Then("wait:1");
		Assert.Null(Object.FindObjectOfType(typeof(Parking)));

		s = Steps.Play("C1", "set:lose");
		Assert.Equal(new[] { "Window 0 successiure!!!", "Box NoStar", "Box NoStar", "Box NoStar", "Button restart", "Button back" }, Engine.drawn);
		s.Then("click:restart", "wait:2");
		Assert.Equal(new[] { "LoadLevel \"LoadingScene\"", "LoadLevel \"MainLevel\"" }, Engine.log.Skip(Engine.log.Count - 2));
	}

	[Fact]
	public void P5_BackGoesToTheMainMenuWithTimeRunning () {
		foreach (var window in new[] { "set:win", "set:lose" }) {
			Steps.Play("C1", window, "click:back");
			Assert.Equal("LoadLevel \"MainMenu\"", Steps.LastAsked());
			Assert.Equal(1, Time.timeScale);
		}
	}

	/// <summary>
	/// From the last stage, C18, next leads to MainLevel. With MainLevel removed, restart logs an
	/// error, but once LevelScreen is moved into the Parking group it loads instead.
	/// </summary>
	[Fact]
	public void P5_LevelSelectAfterTheLastStageAndItsFallbacks () {
		Steps.Play("C18", "touch:target", "set:win", "click:next", "wait:2");
		Assert.Equal("LoadLevel \"MainLevel\"", Steps.LastAsked());

		var s = Steps.Play("C18");
		MadLevel.activeConfiguration.levels.Remove(MadLevel.activeConfiguration.FindLevelByName("MainLevel"));
		s.Then("set:lose", "click:restart", "wait:2");
		Assert.StartsWith("Error: ", Steps.LastAsked());
		s = Steps.Play("C18");
		MadLevel.activeConfiguration.levels.Remove(MadLevel.activeConfiguration.FindLevelByName("MainLevel"));
		MadLevel.activeConfiguration.FindLevelByName("LevelScreen").groupId = MadLevel.activeConfiguration.FindGroupByName("Parking").id;
		s.Then("set:lose", "click:restart", "wait:2");
		Assert.Equal("LoadLevel \"LevelScreen\"", Steps.LastAsked());
	}

	/// <summary>
	/// After the android step, next and restart log an ad entry before loading. Restart and resume
	/// set Time.timeScale back to 1.
	/// </summary>
	[Fact]
	public void U1_PopupButtons () {
		var s = Steps.Play("C1", "touch:target", "press:back");
		Assert.False(s.pop.success.enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LoadLevel 0 (\"MainMenu\")", Steps.LastAsked());
		s.Then("press:next");
		Assert.Equal("LoadLevel \"LevelSelect\"", Steps.LastAsked());
		s.Then("android", "press:next");
		Assert.Equal(new[] { "Log: Ads: LeadBolt alert", "LoadLevel \"LevelSelect\"" }, Engine.log.Skip(Engine.log.Count - 2));
		Time.timeScale = 0;
		s.Then("press:restart");
		Assert.Equal(new[] { "Log: Ads: LeadBolt interstitial", "LoadLevel 6 (\"Parking\")" }, Engine.log.Skip(Engine.log.Count - 2));
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		s.pop.pause.enabled = true;
		s.Then("press:resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(s.pop.pause.enabled);
		s.Then("press:rateUrl");
		Assert.Equal("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Steps.LastAsked());
		s.Then("press:WaitForAnimation");
		Assert.Equal("LoadLevel \"MainMenu\"", Steps.LastAsked());
	}

	/// <summary>
	/// The P1 menu pauses time; its buttons quit, load MainLevel or load LevelScreen.
	/// </summary>
	[Fact]
	public void U2_Menu () {
		var s = Steps.Play("P1", "set:menu");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Box City Car Traffic", "Button PLAY", "Button Level Select", "Button QUIT" }, Engine.drawn);
		s.Then("click:QUIT");
		Assert.Equal("Quit", Steps.LastAsked());
		s.Then("click:PLAY");
		Assert.Equal("LoadLevel \"MainLevel\"", Steps.LastAsked());
		Steps.Play("P1", "set:menu", "click:Level Select");
		Assert.Equal("LoadLevel \"LevelScreen\"", Steps.LastAsked());
	}

	/// <summary>
	/// Rendering passes the camera image through sepia, twirl and vortex in that order, and each
	/// effect's output feeds the next one.
	/// </summary>
	[Fact]
	public void G1_ImageEffects () {
		Steps.Play("C1", "render");
		Assert.Equal(new[] {
			"Blit camera image -> SepiaToneEffect image through Sepia Tone",
			"Blit SepiaToneEffect image -> TwirlEffect image through Twirl _Angle=50 _Center=(0.5, 0.5) _Radius=(0.3, 0.3)",
			"Blit TwirlEffect image -> VortexEffect image through Vortex _Angle=50 _Center=(0.5, 0.5) _Radius=(0.4, 0.4)"
		}, Engine.log.Skip(Engine.log.Count - 3));
	}
}
