/*
 * Each test plays the game through Program.Run, feeding it lines of input and getting back
 * everything it printed. Run returns once the input runs out or the game quits, and the last
 * scene's objects stay in place, so a test can then look them up with Find. Play resets the static
 * values that one run leaves for the next. The prefs file is kept between runs when fresh is
 * false, so a later run loads what an earlier one saved.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game played through the start program as the player plays it. The engine state is static, so the
// tests stay in this one class, which runs them one at a time.
public class GameTests {
	/// <summary>
	/// One prefs file in the temp folder serves every test; a fresh run deletes it first.
	/// </summary>
	static readonly string Prefs = Path.Combine (Path.GetTempPath (), "dressup-tests.prefs");
	/// <summary>
	/// Run turns each wait into frames of Time.deltaTime, so "wait 2.1" runs Math.Round(2.1 / 0.02)
	/// = 105 frames.
	/// </summary>
	const string ToMenu = "wait 2.1\n";
	const string ToSelect = "wait 4.1\nclick PlayBtn\nwait 3.1\n";
	/// <summary>
	/// Each path extends the one before it, so a test that starts at a later point replays the
	/// whole game from the splash.
	/// </summary>
	const string ToGirl1 = ToSelect + "click GirlBtn1\nwait 4.1\n";
	const string ToSecondGirl = ToGirl1 + "click doneBtn1\nwait 4\n";
	const string ToFinal = ToSecondGirl + "click doneBtn2\nwait 11\n";

	// One run of the program; a fresh one starts as a new player, with nothing saved.
	static string Play (string input, bool fresh = true) {
		if (fresh)
			File.Delete (Prefs);
		// Control.theme and the listener volume are statics that outlive a run, so both are put
		// back here; Run reloads the prefs itself.
		Control.theme = false;
		AudioListener.volume = 1;
		var output = new StringWriter ();
		// Everything the stubs print goes into this writer, including logs, sounds, banners, URLs
		// and quit lines, and the writer stays set after the run.
		Console.SetOut (output);
		Program.Run (new StringReader (input), Prefs);
		// TrimEnd drops the final newline, so EndsWith can match against the last line printed.
		return output.ToString ().TrimEnd ();
	}

	static string Scene () {
		return SceneManager.GetActiveScene ().name;
	}

	/// <summary>
	/// Find only returns an active object, so these helpers throw if the part is hidden or missing.
	/// </summary>
	static string Sprite (string part) {
		return GameObject.Find (part).GetComponent<SpriteRenderer> ().sprite.name;
	}

	static string Text (string name) {
		return GameObject.Find (name).GetComponent<TextMeshProUGUI> ().text;
	}

	/// <summary>
	/// The cast uses Object's bool operator, so false means the object is missing or inactive in
	/// the hierarchy.
	/// </summary>
	static void Shown (bool shown, params string[] names) {
		foreach (var name in names)
			Assert.True (shown == (bool) GameObject.Find (name), name);
	}

	[Fact]
	public void SplashLoadsTheMenuAfterTwoSeconds () {
		Play ("wait 1.9");
		Assert.Equal ("loadS", Scene ());
		// Each Play starts over from the splash, so this is 2.1 seconds from the start, not on top
		// of the 1.9 before it.
		Play ("wait 2.1");
		Assert.Equal ("MenuScene", Scene ());
	}

	[Fact]
	public void MenuSlidesTheGirlsInAndShowsPlayAfterTwoSeconds () {
		var output = Play ("wait 3.9");
		Shown (false, "PlayBtn");
		Assert.Contains ("Start/Start/AppStarted\nbanner shows\nbanner gone", output);
		Play ("wait 4.1");
		Shown (true, "PlayBtn");
		Assert.Equal (new Vector3 (-2.94f, -4.07f, 76), GameObject.Find ("Girl1").transform.position);
		Assert.Equal (new Vector3 (3.59f, -4.02f, 76), GameObject.Find ("Girl2").transform.position);
		// A menu whose curtain is hidden at Start slides them in all the same.
		var menu = SceneManager.scenes ["MenuScene"];
		// Wrapping the builder hides the curtain before Load wakes the new scene's behaviours; the
		// 100 frames below are 2 seconds of play.
		SceneManager.scenes ["MenuScene"] = () => { menu (); GameObject.Find ("Curtain").SetActive (false); };
		SceneManager.Load ("MenuScene");
		for (int i = 0; i < 100; i++)
			PlayerLoop.Frame ();
		Assert.Equal (new Vector3 (-2.94f, -4.07f, 76), GameObject.Find ("Girl1").transform.position);
	}

	[Fact]
	public void SoundButtonMutesUnmutesAndComesBackAsSaved () {
		Play (ToMenu + "click soundBtn");
		Assert.Equal (0, AudioListener.volume);
		// The file holds exactly one line because the fresh run deleted the old file before this
		// one saved.
		Assert.Equal ("GameSound=0", File.ReadAllText (Prefs).Trim ());
		// A run that isn't fresh keeps the file, and Run loads it again, so the saved setting
		// comes back.
		Play (ToMenu, fresh: false);
		Assert.Equal (0, AudioListener.volume);
		Assert.False (GameObject.Find ("soundBtn").GetComponent<Toggle> ().isOn);
		// Restored off, one click turns it on again.
		Play (ToMenu + "click soundBtn", fresh: false);
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("GameSound=1", File.ReadAllText (Prefs).Trim ());
	}

	[Fact]
	public void ExitBoardOpensClosesAndQuits () {
		Play (ToMenu + "click exitBtn");
		Shown (true, "exitBd");
		Play (ToMenu + "click exitBtn\nclick no");
		Shown (false, "exitBd");
		var output = Play (ToMenu + "click exitBtn\nclick yes\nwait 0.4\nlook\nwait 0.2\nlook");
		Assert.EndsWith ("volume 1\nquit", output);
		// Two parts means only one "scene MenuScene" line was printed. The game quit before the
		// second look, and Run stops reading input once Application.quit is set.
		Assert.Equal (2, output.Split ("scene MenuScene").Length);
	}

	[Fact]
	public void PlayClosesTheCurtainAndLoadsTheSelectScene () {
		Play ("wait 4.1\nclick PlayBtn\nwait 1.1");
		Assert.Equal ("MenuScene", Scene ());
		Assert.True (GameObject.Find ("Curtain").GetComponent<Animator> ().GetBool ("trans"));
		var output = Play (ToSelect);
		Assert.Equal ("SelectScene", Scene ());
		Assert.EndsWith ("banner shows", output);
	}

	[Fact]
	public void ChoosingAGirlLoadsTheGameWithOnlyHer () {
		Play (ToSelect + "click GirlBtn2\nwait 1.1");
		Shown (false, "GirlBtn2");
		Shown (true, "GirlBtn1");
		var output = Play (ToSelect + "click GirlBtn2\nwait 4.1");
		Assert.Contains ("Menu/Chose girl/Girl2", output);
		Assert.Equal ("GameScene", Scene ());
		Shown (false, "Girl1", "GirlList1", "doneBtn1");
		Shown (true, "Girl2", "GirlList2", "doneBtn2");
	}

	[Fact]
	public void TabsShowTheirListAndItemsDressTheGirl () {
		var output = Play (ToGirl1 + "click dressTab1\nclick dress1-2\nclick shoeTab1\nclick shoe1-4\nwait 0.1");
		Shown (true, "shoeList1");
		Shown (false, "hairList1", "dressList1");
		Assert.Equal ("dress1-2", Sprite ("Dress1"));
		Assert.Equal ("shoe1-4", Sprite ("Shoe1"));
		Assert.EndsWith ("\n76", output);
	}

	[Fact]
	public void SecondGirlScoresOnHerOwnTable () {
		var output = Play (ToSelect + "click GirlBtn2\nwait 4.1\nclick hair2-2\nclick dressTab2\nclick dress2-5\nclick shoeTab2\nclick shoe2-3");
		Assert.EndsWith ("\n77", output);
	}

	[Fact]
	public void DoneOnTheFirstGirlHandsOverToTheOther () {
		Play (ToGirl1 + "click doneBtn1\nwait 0.6");
		Shown (false, "doneBtn1");
		Shown (true, "Girl1");
		var output = Play (ToSecondGirl);
		Shown (false, "Girl1", "GirlList1");
		Shown (true, "Girl2", "GirlList2", "doneBtn2");
		Assert.Contains ("interstitial shows", output);
	}

	[Fact]
	public void FinalShowCountsBothScoresAndKeepsTheFireworksOnAGirl1Win () {
		Play (ToFinal);
		Assert.Equal (new Vector3 (-1.3f, -0.43f, 48.8f), GameObject.Find ("Girl1").transform.position);
		Assert.Equal (new Vector3 (1.91f, -0.4f, 48.8f), GameObject.Find ("Girl2").transform.position);
		Assert.Equal ("63", Text ("result1Text"));
		Assert.Equal ("62", Text ("result2Text"));
		Assert.Equal (new Vector3 (0, 0, 0), GameObject.Find ("fireworks").transform.position);
		Shown (true, "moreBtn", "replayBtn");
		Shown (false, "ChangeRoom");
	}

	[Fact]
	public void FireworksMoveOnATie () {
		Play (ToSecondGirl + "click hair2-3\nclick doneBtn2\nwait 11");
		Assert.Equal ("63", Text ("result2Text"));
		Assert.Equal (new Vector3 (5.89f, 0, 0), GameObject.Find ("fireworks").transform.position);
	}

	[Fact]
	public void YesOnTheGameExitBoardGoesBackToTheMenu () {
		var output = Play (ToGirl1 + "click exitBtn\nclick yes\nwait 2.6");
		Assert.Equal ("MenuScene", Scene ());
		Assert.Contains ("interstitial shows", output);
	}

	[Fact]
	public void ReplayLoadsTheMenuWhenTheInterstitialIsUsedUp () {
		var output = Play (ToFinal + "click replayBtn\nwait 2.6");
		Assert.Equal ("MenuScene", Scene ());
		// Two parts means the interstitial showed exactly once in the whole run.
		Assert.Equal (2, output.Split ("interstitial shows").Length);
	}

	[Fact]
	public void MoreGamesOpensTheStore () {
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Sample+Studio", Play (ToFinal + "click moreBtn"));
	}
}
