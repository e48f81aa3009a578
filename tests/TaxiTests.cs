/*
 * Checks the taxi levels: where each level places things, picking up and delivering the passenger,
 * the clock, and the dollar score that decides completion. Tests run steps through Steps.Play and
 * read back positions through At and Faces, active objects, PlayerPrefs, sounds, cameras and
 * Time.timeScale.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class TaxiTests
{
	/// <summary>
	/// P3 uses index 2 of the police, arrow, drop target and facing arrays, and starts the clock at
	/// 60.
	/// </summary>
	[Fact]
	public void T1_LevelStart () {
		var s = Steps.Play("P3");
		Assert.Equal(new[] { "passenger 3" }, Steps.Shown(s.passengers));
		Assert.Equal(2, s.taxi.drop);
		Assert.Equal("policecarway[2]", s.At(s.police));
		Assert.Equal("pos[2]", s.At(s.arrowScript.gameObject));
		Assert.Equal("dropTargt[2]", s.At(s.dropTarget));
		Assert.Equal("target[2]", s.Faces());
		Assert.InRange(s.clock.myTimer, 59.9f, 60);
	}

	/// <summary>
	/// P21 starts the clock at 100 and leaves the police at the origin, while the arrow still moves
	/// to pos[20].
	/// </summary>
	[Fact]
	public void T1_LateLevelsSetTheClockAndLeaveThePolice () {
		var s = Steps.Play("P21");
		Assert.InRange(s.clock.myTimer, 99.9f, 100);
		Assert.Equal("(0, 0, 0)", s.At(s.police));
		Assert.Equal("pos[20]", s.At(s.arrowScript.gameObject));
	}

	/// <summary>
	/// The scene is built directly for an argument beyond the levels, so nothing is placed and
	/// every position stays at the origin.
	/// </summary>
	[Fact]
	public void T1_ArgumentOutsideTheLevelsMovesNothing () {
		Engine.Reset();
		MadLevel.arguments = "P24";
		var s = new Scene();
		Assert.Empty(Steps.Shown(s.passengers));
		Assert.Equal("(0, 0, 0)", s.At(s.arrowScript.gameObject));
		Assert.Equal("(0, 0, 0)", s.At(s.police));
		Assert.Equal("(0, 0, 0)", s.At(s.dropTarget));
		Assert.Equal("(0, 0, 1)", s.Faces());
	}

	/// <summary>
	/// Touching the arrow moves the marker and the police to index 1, and the walker then closes
	/// about 2 units per second. Touching the passenger next hides the passengers and shows drop
	/// marker 2 without failing.
	/// </summary>
	[Fact]
	public void T2_PickUp () {
		var s = Steps.Play("P2", "touch:arrow");
		Assert.True(s.arrowScript.pick && s.arrowScript.value);
		Assert.False(s.arrowScript.drop);
		Assert.Equal("loc[1]", s.At(s.arrowMarker));
		Assert.Equal("policecarway[1]", s.At(s.police));
		var before = (s.walker.target.position - s.walker.transform.position).magnitude;
		s.Then("wait:1");
		Assert.InRange(before - (s.walker.target.position - s.walker.transform.position).magnitude, 1.9f, 2.1f);
		Assert.True(s.walker.GetComponent<Animator>().GetBool("Walk"));
		s.Then("touch:passenger");
		Assert.Empty(Steps.Shown(s.passengers));
		Assert.Equal(new[] { "drop marker 2" }, Steps.Shown(s.drops));
		Assert.Equal("target[24]", s.Faces());
		Assert.False(s.pop.fail.enabled);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Two trigger entries on the arrow first pick up, then deliver and hide the arrow.
	/// </summary>
	[Fact]
	public void T2_TriggerPicksUpThenDelivers () {
		var s = Steps.Play("P5", "enter:arrow");
		Assert.True(s.arrowScript.pick);
		Assert.False(s.arrowScript.drop);
		s.Then("enter:arrow");
		Assert.True(s.arrowScript.drop);
		Assert.False(s.arrowScript.gameObject.activeSelf);
	}

	/// <summary>
	/// Hitting the passenger before pick-up fails the level.
	/// </summary>
	[Fact]
	public void T3_HitBeforePickUp () {
		var s = Steps.Play("P4", "touch:passenger");
		Assert.True(s.pop.fail.enabled);
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// Immediate delivery gives 59 dollars, completes P1 and plays the success sound while the
	/// engine is silent. The clock climbs 10 during the 10-second wait, the popup then freezes
	/// time, and after resume the clock stays put.
	/// </summary>
	[Fact]
	public void T4_Delivery () {
		var s = Steps.Play("P1", "touch:arrow", "touch:passenger", "touch:arrow");
		Assert.Equal(new[] { "person 1" }, Steps.Shown(s.persons));
		Assert.Equal("hospital[0]", s.At(s.persons[0]));
		Assert.Empty(Steps.Shown(s.arrowScript.gameObject, s.arrowMarker, s.sign));
		Assert.True(s.walker.timeStop);
		var left = s.clock.myTimer;
		Assert.Equal(59, PlayerPrefs.GetInt("dollar"));
		Assert.True(MadLevelProfile.IsCompleted("P1"));
		Assert.True(s.car.carSounds.successSound.isPlaying);
		Assert.False(s.car.audio.isPlaying);
		Assert.True(s.car.rotCamera.enabled && !s.car.mainCamera.enabled);
		Assert.Equal(s.car.camPosition.position.ToString(), s.car.rotCamera.transform.position.ToString());
		Assert.False(s.pop.success.enabled);
		s.Then("wait:10");
		Assert.Equal(left + 10, s.clock.myTimer);
		Assert.True(s.pop.success.enabled);
		Assert.False(s.pop.fail.enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("59", s.walker.text.text);
		s.Then("press:resume", "wait:1");
		Assert.Equal(left + 10, s.clock.myTimer);
	}

	/// <summary>
	/// 50 dollars fails P1 and 51 completes P19, so a level completes only above 50.
	/// </summary>
	[Fact]
	public void T4_OnlyAScoreAbove50Completes () {
		var s = Steps.Play("P1", "touch:arrow", "wait:19", "touch:passenger", "touch:arrow", "wait:10");
		Assert.Equal(50, PlayerPrefs.GetInt("dollar"));
		Assert.False(MadLevelProfile.IsCompleted("P1"));
		Assert.True(s.car.carSounds.failureSound.isPlaying);
		Assert.False(s.car.carSounds.successSound.isPlaying);
		Assert.True(s.pop.fail.enabled);
		Assert.False(s.pop.success.enabled);

		s = Steps.Play("P19", "touch:arrow", "wait:57", "touch:passenger", "touch:arrow", "wait:10");
		Assert.Equal(51, PlayerPrefs.GetInt("dollar"));
		Assert.True(MadLevelProfile.IsCompleted("P19"));
		Assert.True(s.pop.success.enabled);
		Assert.Equal("(-341, 53, 246)", s.At(s.persons[18]));
	}

	/// <summary>
	/// As in parking, 10 seconds take 5 off 60; running out silences the engine and plays the
	/// failure sound.
	/// </summary>
	[Fact]
	public void T5_TaxiClock () {
		var s = Steps.Play("P1", "wait:10");
		Assert.InRange(s.clock.myTimer, 54.9f, 55);
		Assert.Equal(s.clock.myTimer / 60, s.clock.timebar.size, 3);
		Assert.True(s.car.audio.isPlaying);
		s.Then("wait:111");
		Assert.True(s.pop.fail.enabled);
		Assert.False(s.car.audio.isPlaying);
		Assert.True(s.car.carSounds.failureSound.isPlaying);
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// In P7, the police touch hides the level marker and moves the facing from target[29] to
	/// target[6].
	/// </summary>
	[Fact]
	public void T6_Markers () {
		var s = Steps.Play("P1", "touch:arrow", "touch:passenger", "touch:drop");
		Assert.False(s.drops[0].activeSelf);
		Assert.Equal("target[0]", s.Faces());

		s = Steps.Play("P7", "touch:arrow", "touch:passenger", "touch:marker");
		Assert.True(s.levelMarker.activeSelf);
		Assert.Equal("target[29]", s.Faces());
		s.Then("touch:marker:police");
		Assert.False(s.levelMarker.activeSelf);
		Assert.Equal("target[6]", s.Faces());
	}
}
