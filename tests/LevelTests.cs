using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	GameObject truck;

	public LevelTests () {
		truck = Level ();
	}

	void Hit (string tag) {
		GameObject other = new GameObject ("Obstacle");
		other.tag = tag;
		// The message goes straight to the truck's handler instead of a physics contact, from a
		// fresh object carrying the tag.
		truck.SendMessage ("OnCollisionEnter", new Collision (other));
		PlayerLoop.Frame ();
	}

	/// <summary>
	/// A Road contact sounds but costs nothing; the level fails on the hit that empties the bar.
	/// </summary>
	[Theory]
	[InlineData (7, 2)]
	[InlineData (5, 7)]
	[InlineData (9, 13)]
	public void EachHitSoundsAndCostsHealthByLevelUntilAnEmptyBarFailsTheLevel (int level, int hitsToFail) {
		PlayerPrefs.SetInt ("levelNumber", level);
		Transform bar = truck.GetComponent<HealthBar> ().hbar.transform;
		Hit ("Road");
		Assert.Equal (1, bar.localScale.x);
		// hitsToFail − 1 untagged hits leave some bar, and the next hit empties it: level 7 fails
		// on hit 2, level 5 on hit 7, level 9 on hit 13.
		for (int hit = 1; hit < hitsToFail; hit++) {
			Hit ("Untagged");
		}
		Assert.True (bar.localScale.x > 0);
		Assert.False (GamePlayValues.isLevelFailed);
		Hit ("Untagged");
		Assert.True (GamePlayValues.isLevelFailed);
		// Every hit plays TruckHit, the Road one included, hence hitsToFail + 1.
		Assert.Equal (hitsToFail + 1, Find<AudioSource> ("TruckHit").playCount);
		Assert.True (Find<AudioSource> ("TruckLife").enabled);
		Assert.False (Find<AudioSource> ("Main Camera").enabled);
		// The bar reads full again once the level has failed.
		Assert.Equal (1, bar.localScale.x);
	}

	[Fact]
	public void AHeavySoldierHitHidesTheGamePanelAndFailsTheLevelThreeSecondsLater () {
		Hit ("HeavySoldier");
		Assert.Null (GameObject.Find ("GamePanel"));
		Assert.True (Find<AudioSource> ("TroopDies").enabled);
		// 2.9 s and then 0.1 s bracket the three-second delay.
		PlayerLoop.Run (2.9f);
		Assert.False (GamePlayValues.isLevelFailed);
		PlayerLoop.Run (0.1f);
		Assert.True (GamePlayValues.isLevelFailed);
		Assert.False (Find<AudioSource> ("Main Camera").enabled);
	}

	[Fact]
	public void TheTimerCountsDownEachSecondRollsAMinuteOverAndStopsWithTime () {
		Text text = Find<Text> ("Timer");
		PlayerLoop.Frame ();
		Assert.Equal ("1 : 59", text.text);
		PlayerLoop.Run (1);
		Assert.Equal ("1 : 58", text.text);
		// Two seconds at timeScale 0 change nothing, so the countdown runs on scaled time.
		Time.timeScale = 0;
		PlayerLoop.Run (2);
		Assert.Equal ("1 : 58", text.text);
		Time.timeScale = 1;
		// One second left in the minute: the next tick rolls 1 : 00 over to 0 : 59.
		Find<TimeController> ("Canvas").secondsRemaining = 1;
		PlayerLoop.Run (1);
		Assert.Equal ("0 : 59", text.text);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevelAndHidesTheTimer () {
		TimeController timer = Find<TimeController> ("Canvas");
		timer.minuites = 0;
		timer.secondsRemaining = 1;
		// 1.1 s lets the last second run out with a frame to spare.
		PlayerLoop.Run (1.1f);
		Assert.True (GamePlayValues.isLevelFailed);
		Assert.True (Find<AudioSource> ("TimeOver").enabled);
		Assert.False (timer.timerText.gameObject.activeSelf);
	}

	[Fact]
	public void TheArrowFacesItsTargetAsItMoves () {
		Transform arrow = GameObject.Find ("Arrow").transform;
		PlayerLoop.Frame ();
		Assert.Equal (1, arrow.forward.z, 0.01f);
		// Moving Parking1 to +x must swing the arrow from facing +z to facing +x.
		GameObject.Find ("Parking1").transform.position = new Vector3 (30, 0, 0);
		PlayerLoop.Frame ();
		Assert.Equal (1, arrow.forward.x, 0.01f);
	}
}
