/*
 * The tests drive the example scenes through Engine. Each test Boots a level, which resets time,
 * keys and PlayerPrefs, then feeds Hold, Hover and Click and advances time with Frame or Wait.
 * Results are read from renderer alphas, transforms, the loaded level, PlayerPrefs, and "sound:"
 * lines captured from the console. Parallel runs are off because Engine, Time, Input and the
 * console are static state shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing a player does, through the scenes as the example builds them and the
// stand-in's frame loop (Engine.step is 0.02 s).
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test captures its own output from the
	/// start.
	/// </summary>
	readonly StringWriter speaker = new StringWriter();

	public GameTests() {
		// Registering again in every test overwrites the same five builders.
		Scenes.Register();
		Console.SetOut(speaker);
	}

	int Played(string clip) {
		// The trailing space keeps a clip name from matching longer names that begin with it. Boot
		// does not clear the capture, so counts run across a whole test.
		return Regex.Matches(speaker.ToString(), "sound: " + clip + " ").Count;
	}

	static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	static float Alpha(string name) {
		return Find(name).renderer.material.color.a;
	}

	static bool Fading(string name) {
		return Find(name).GetComponent<BlackFadeOut>().enabled;
	}

	static string Level() {
		return Application.loadedLevelName;
	}

	static float Angle() {
		return SpotLight.instance.light.spotAngle;
	}

	static List<GameObject> Monsters() {
		return Engine.Objects().Where(g => g.GetComponent<MonsController>() != null).ToList();
	}

	[Fact]
	public void MenuStartHoverBringsTreesInAndLeavingFadesThemOut() {
		Engine.Boot("Menu");
		Engine.Hover(Find("Start"));
		// Wait starts half a step in, which makes it run round(s / 0.02) frames: 0.1 s is 5 frames
		// and 1 s is 50.
		Engine.Wait(0.1f);
		Assert.True(Alpha("Tree1") > Alpha("Tree2"));
		Engine.Wait(1f);
		Assert.All(new[] { "Tree1", "Tree2", "Tree3", "Tree4", "Circle" }, t => Assert.True(Alpha(t) >= 1f));
		float scale = Find("Start").transform.localScale.x;
		Assert.True(scale < 1f);
		Engine.Hover(null);
		Engine.Wait(0.1f);
		Assert.True(Find("Start").transform.localScale.x > scale);
		Assert.True(Alpha("Tree1") < Alpha("Tree2"));
		Engine.Wait(1f);
		Assert.All(new[] { "Tree1", "Tree2", "Tree3", "Tree4", "Circle" }, t => Assert.True(Alpha(t) <= 0f));
	}

	[Fact]
	public void MenuStartClickFadesThenLoadsPreface() {
		Engine.Boot("Menu");
		Engine.Click(Find("Start"));
		Engine.Frame();
		Assert.Equal(1, Played("start"));
		Engine.Wait(1f);
		// BlackFadeOut adds deltaTime / 2 s, or 0.01 a frame, so about 50 frames after the click
		// the alpha is near 0.5.
		Assert.InRange(Alpha("Transition"), 0.3f, 0.7f);
		Engine.Wait(0.9f);
		Assert.Equal(0f, Alpha("BlackBlock"));
		Engine.Wait(0.2f);
		// Together with the previous assertion, this brackets the moment the BlackBlock starts
		// darkening to between 1.9 s and 2.1 s after the click.
		Assert.True(Alpha("BlackBlock") > 0f);
		Engine.Wait(0.2f);
		Assert.Equal("Preface", Level());
	}

	[Fact]
	public void MenuCircleTurnsAndTitleFadesIn() {
		Engine.Boot("Menu");
		Engine.Wait(0.1f);
		Assert.InRange(Alpha("Title"), 0.3f, 0.7f);
		Engine.Wait(0.9f);
		Quaternion q = Find("Circle").transform.rotation;
		// The circle's turn is read about z, in degrees, as Program.Show reads it.
		Assert.InRange(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI, 0.19, 0.21);
		Assert.True(Alpha("Title") >= 0.99f);
	}

	[Fact]
	public void CreditsEntryLoadsCreditsAndBackReturnsToMenu() {
		Engine.Boot("Menu");
		Engine.Hover(Find("Credits"));
		Engine.Wait(0.5f);
		Assert.True(Find("Credits").transform.localScale.x < 0.3f);
		Engine.Click(Find("Credits"));
		Engine.Frame();
		Assert.Equal(1, Played("click"));
		Assert.True(Fading("Transition"));
		Engine.Wait(2.4f);
		Assert.Equal("Credits", Level());
		Engine.Click(Find("Back"));
		Engine.Wait(2.4f);
		Assert.Equal(2, Played("click"));
		Assert.Equal("Menu", Level());
	}

	[Fact]
	public void PrefaceLoadsMainGameAfterFourSecondsOrOnClick() {
		Engine.Boot("Preface");
		Engine.Wait(3.9f);
		Assert.Equal("Preface", Level());
		Engine.Wait(0.2f);
		Assert.Equal("MainGame", Level());

		Engine.Boot("Preface");
		Engine.Click(Find("Preface"));
		Engine.Frame();
		Assert.Equal(1, Played("click"));
		Assert.True(Fading("Transition"));
		Engine.Wait(2.4f);
		Assert.Equal("MainGame", Level());
	}

	[Fact]
	public void HoldingEscForTwoSecondsQuitsButShortPressesDoNotAddUp() {
		Engine.Boot("Menu");
		// Each hold lasts 1.5 s, or 75 frames, and ends before 2 s. The release in between must
		// reset the count, or the two holds would add up to 3 s.
		for (int i = 0; i < 2; i++) {
			Engine.Hold(KeyCode.Escape);
			Engine.Wait(1.5f);
			Engine.Release(KeyCode.Escape);
			Engine.Wait(0.1f);
		}
		Assert.False(Engine.quit);
		Engine.Hold(KeyCode.Escape);
		Engine.Wait(2.1f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ArrowKeysWalkWithFootstepsAtMostOncePerWalkAudioSpeed() {
		Engine.Boot("MainGame");
		Engine.Hold(KeyCode.RightArrow);
		Engine.Hold(KeyCode.UpArrow);
		Engine.Wait(1f);
		Engine.Release(KeyCode.RightArrow);
		Engine.Release(KeyCode.UpArrow);
		Vector3 p = Find("Player").transform.position;
		// Speed is 6 a second on each axis, and the diagonal is not normalised: 50 frames × 0.02 s
		// × 6 = 6.0 on both x and y.
		Assert.InRange(p.x, 5.9f, 6.1f);
		Assert.InRange(p.y, 5.9f, 6.1f);
		Assert.InRange(Played("footstep"), 3, 4);
		int steps = Played("footstep");
		Engine.Wait(1f);
		// With no arrow held, no further footsteps are played.
		Assert.Equal(steps, Played("footstep"));
	}

	[Fact]
	public void SpotLightLooksAheadShrinksAndFlickers() {
		Engine.Boot("MainGame");
		Engine.Hold(KeyCode.RightArrow);
		Engine.Wait(1f);
		Assert.True(Find("SpotLight").transform.position.x > Find("Player").transform.position.x);
		// The cone starts at 60° and narrows to about 57° after 1 s of play.
		Assert.InRange(Angle(), 56.9f, 57.1f);
		SpotLight.instance.flickerIntensity = true;
		Engine.Frame();
		float intensity = SpotLight.instance.light.intensity;
		Engine.Wait(0.2f);
		// The flag is set directly, and intensity must change within the next 10 frames.
		Assert.NotEqual(intensity, SpotLight.instance.light.intensity);
	}

	[Fact]
	public void TimerCountsTheRunAsMinutesAndSeconds() {
		Engine.Boot("MainGame");
		Engine.Wait(2.5f);
		// 2.5 s of play shows "0:02", so only whole seconds are displayed.
		Assert.Equal("0:02", Find("Timer").GetComponent<Text>().text);
		// The time is set on Score directly, and 125 s shows as 2 minutes and 05 seconds.
		Find("GameController").GetComponent<Score>().timeFloat = 125f;
		Engine.Frame();
		Assert.Equal("2:05", Find("Timer").GetComponent<Text>().text);
	}

	[Fact]
	public void PauseStopsTimerLightAndMonstersAndRestartReloads() {
		Engine.Boot("MainGame");
		Engine.Wait(0.5f);
		GameObject monster = Monsters()[0];
		monster.transform.position = new Vector3(2f, 0f, 0f);
		// GetKeyDown is true only on the first held frame, so 0.1 s of holding toggles pause
		// exactly once.
		Engine.Hold(KeyCode.P);
		Engine.Wait(0.1f);
		Engine.Release(KeyCode.P);
		Score score = Find("GameController").GetComponent<Score>();
		float time = score.timeFloat, angle = Angle();
		Vector3 at = monster.transform.position;
		Engine.Wait(1f);
		// With timeScale at 0, deltaTime is 0. Wait still runs frames, but time, light and
		// monsters stand still.
		Assert.Equal(time, score.timeFloat);
		Assert.Equal(angle, Angle());
		Assert.Equal(at.x, monster.transform.position.x);
		Engine.Hold(KeyCode.P);
		Engine.Wait(0.5f);
		Engine.Release(KeyCode.P);
		Assert.True(score.timeFloat > time);
		Assert.True(monster.transform.position.x < at.x);
		Engine.Hold(KeyCode.R);
		// The reload happens at the end of the frame through pendingLevel. The new scene then gets
		// its first frame after the release.
		Engine.Frame();
		Engine.Release(KeyCode.R);
		Engine.Frame();
		Assert.Equal("MainGame", Level());
		// A fresh Score belongs to the reloaded scene, so its time is back near zero.
		Assert.InRange(Find("GameController").GetComponent<Score>().timeFloat, 0f, 0.05f);
	}

	[Fact]
	public void LitMonsterPurrsChasesFlickersAndDiesIntoDropAndSplash() {
		Engine.Boot("MainGame");
		Engine.Wait(0.1f);
		Assert.Equal(5, Monsters().Count);
		Vector3 player = Find("Player").transform.position;
		// Every monster starts outside the lit radius around the player.
		Assert.All(Monsters(), m => Assert.True(Vector3.Distance(m.transform.position, player) > SpotLight.instance.getRadius()));
		GameObject monster = Monsters()[0];
		monster.transform.position = new Vector3(-2f, 0f, 0f);
		Transform graphic = monster.transform.FindChild("MonsGraphic");
		float start = Time.time;
		Engine.Frame();
		float alpha = graphic.renderer.material.color.a;
		Engine.Wait(0.1f);
		Assert.Equal(1, Played("purr"));
		Assert.True(monster.transform.position.x > -2f);
		Assert.True(monster.transform.localScale.x > 0f);
		Assert.NotEqual(alpha, graphic.renderer.material.color.a);
		monster.transform.position = new Vector3(2f, 0f, 0f);
		Engine.Frame();
		Assert.True(monster.transform.localScale.x < 0f);
		// The loop stops as soon as a drop clone appears, with a limit of 200 frames, or 4 s.
		for (int i = 0; i < 200 && Find("LightDrop(Clone)") == null; i++) Engine.Frame();
		Assert.InRange(Time.time - start, 3f, 3.1f);
		Assert.NotNull(Find("Blood(Clone)"));
		// The count stays at 5, and the monster object held by the test ends up outside the light
		// again.
		Assert.Equal(5, Monsters().Count);
		Assert.True(Vector3.Distance(monster.transform.position, player) > SpotLight.instance.getRadius());
		Assert.Equal(1, Played("purr"));

		// Drops widen the light past the whole screen: the lit monsters die and their replacements still spawn.
		for (int i = 0; i < 35; i++) SpotLight.instance.lightRefill();
		// Waiting on a task with a 10 s limit makes the test fail, rather than block, if the
		// frames never finish.
		Assert.True(Task.Run(() => Engine.Wait(3.1f)).Wait(10000));
		Assert.Equal(5, Monsters().Count);
	}

	[Fact]
	public void BloodSplashIsGoneAfterTwoSeconds() {
		Engine.Boot("MainGame");
		Engine.Frame();
		// Instantiate copies the prefab into the scene under the name "Blood(Clone)". The template
		// itself stays out of the scene.
		UnityEngine.Object.Instantiate(MonsGenerator.instance.mon.splash, new Vector3(3f, 3f, 0f), Quaternion.identity);
		Engine.Wait(1.9f);
		Assert.NotNull(Find("Blood(Clone)"));
		Engine.Wait(0.2f);
		// Destroy takes effect only at the end of a frame, so the splash is still present at 1.9 s
		// and gone by 2.1 s.
		Assert.Null(Find("Blood(Clone)"));
	}

	[Fact]
	public void TouchingALightDropWidensTheConeAndShowsTheCircle() {
		Engine.Boot("MainGame");
		Engine.Frame();
		float angle = Angle();
		UnityEngine.Object.Instantiate(MonsGenerator.instance.mon.drop, new Vector3(3f, 0f, 0f), Quaternion.identity);
		Engine.Frame();
		Assert.NotNull(Find("LightDrop(Clone)"));
		// The drop's box half-width is 0.25 and the player's is 0.5. Centres 0.5 apart are within
		// 0.75, so the boxes overlap and the trigger fires.
		Find("Player").transform.position = new Vector3(2.5f, 0f, 0f);
		Engine.Frame();
		// The cone gains 3°, minus what it narrows during the frames in between.
		Assert.InRange(Angle(), angle + 3f - 0.13f, angle + 3f - 0.11f);
		Assert.True(Alpha("LightCircle") > 0.9f);
		Assert.Null(Find("LightDrop(Clone)"));
	}

	[Fact]
	public void OutOfLightStopsTimerRecordsBestOnlyWhenBeatenAndShowsTime() {
		// A best of 0 is beaten by the 2 s run, while a best of 100 is not, so only the first case
		// records a new best.
		foreach (int best in new[] { 0, 100 }) {
			Engine.Boot("MainGame");
			PlayerPrefs.SetInt("DimBest", best);
			Engine.Wait(2.5f);
			SpotLight.instance.light.spotAngle = 5.02f;
			Engine.Frame();
			Assert.True(Fading("GameController"));
			Text timer = Find("Timer").GetComponent<Text>();
			string shown = timer.text;
			Engine.Wait(0.5f);
			// Once the fade starts, the timer text no longer changes.
			Assert.Equal(shown, timer.text);
			Engine.Wait(0.7f);
			Assert.Equal("Time", Level());
			Assert.Equal(Math.Max(best, 2), PlayerPrefs.GetInt("DimBest"));
		}
	}

	[Fact]
	public void TimeScreenShowsRunAndBestTime() {
		Engine.Boot("Time");
		// The static time is set after Boot and read in the next frame: 125 shows as 2:05 and 200
		// as 3:20.
		GameController.currentTime = 125;
		PlayerPrefs.SetInt("DimBest", 200);
		Engine.Frame();
		Assert.Equal("2:05", Find("CurrentTime").GetComponent<Text>().text);
		Assert.Equal("3:20", Find("BestTime").GetComponent<Text>().text);
	}

	[Fact]
	public void ReturnEntryShowsTreesAndStartsANewRun() {
		Engine.Boot("Time");
		Engine.Hover(Find("Return"));
		Engine.Wait(1f);
		Assert.All(new[] { "Tree1", "Tree2", "Tree3", "Tree4" }, t => Assert.True(Alpha(t) >= 1f));
		Engine.Hover(null);
		Engine.Wait(1f);
		Assert.All(new[] { "Tree1", "Tree2", "Tree3", "Tree4" }, t => Assert.True(Alpha(t) <= 0f));
		Engine.Click(Find("Return"));
		Engine.Frame();
		Assert.Equal(1, Played("click"));
		// Clicking enables the Return entry's own BlackFadeOut.
		Assert.True(Fading("Return"));
		Engine.Wait(1.9f);
		Assert.Equal("Time", Level());
		Engine.Wait(0.2f);
		// The level changes from Time to MainGame between 1.9 s and 2.1 s after the click.
		Assert.Equal("MainGame", Level());
	}
}
