// The start program does the host's part that Unity does for the game: it builds the scenes as the Unity
// scenes hold them, loads the first one, runs the player loop and takes the player's lines from standard
// input: "click NAME", "wait SECONDS" and "look". Art and sound are blank placeholders with names.
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	// The item lists in tab order, with the girl's part each one dresses and the sizes of the lists.
	static readonly string[] Categories = { "Hair", "Dress", "Shoe", "Ear", "Neck", "Purse", "Glass", "Hat" };
	static readonly string[] Parts = { "Hair", "Dress", "Shoe", "Ear", "Neck", "Bag", "Glass", "Hat" };
	static readonly string[] Sprites = { "Hairs", "Dresses", "Shoes", "Ears", "Necks", "Purses", "Glasses", "Hats" };
	static readonly int[] Sizes = { 6, 10, 6, 7, 6, 6, 6, 7 };

	public static void Main () {
		Run (Console.In, Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "dressup.prefs"));
	}

	public static void Run (TextReader input, string prefs) {
		SceneManager.scenes ["loadS"] = () => new GameObject ("loadS").AddComponent<loadS> ();
		SceneManager.scenes ["MenuScene"] = MenuScene;
		SceneManager.scenes ["SelectScene"] = SelectScene;
		SceneManager.scenes ["GameScene"] = GameScene;
		PlayerPrefs.Load (prefs);
		Application.quit = false;
		SceneManager.Load ("loadS");
		string line;
		while (!Application.quit && (line = input.ReadLine ()) != null) {
			var words = line.Split (' ', 2);
			if (words [0] == "click")
				Click (words [1]);
			else if (words [0] == "wait") {
				var frames = Math.Round (double.Parse (words [1], CultureInfo.InvariantCulture) / Time.deltaTime);
				for (int i = 0; i < frames && !Application.quit; i++)
					PlayerLoop.Frame ();
			} else if (words [0] == "look")
				Look ();
		}
	}

	// A button's onClick; a toggle turns on, or flips when it has no group.
	static void Click (string name) {
		var target = GameObject.Find (name);
		if (!target) {
			Console.WriteLine ("no " + name + " to click");
			return;
		}
		target.GetComponent<Button> ()?.onClick ();
		var toggle = target.GetComponent<Toggle> ();
		if (toggle)
			toggle.isOn = toggle.group != null || !toggle.isOn;
	}

	// Stands in for the renderer: each active object with its place and what it shows, then the volume.
	static void Look () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (var o in GameObject.All ()) {
			if (!o.activeInHierarchy)
				continue;
			var p = o.transform.position;
			var shown = string.Format (CultureInfo.InvariantCulture, "  {0} ({1}, {2}, {3})", o.name, p.x, p.y, p.z);
			if (o.GetComponent<SpriteRenderer> ())
				shown += " sprite " + o.GetComponent<SpriteRenderer> ().sprite?.name;
			if (o.GetComponent<TextMeshProUGUI> ())
				shown += " text " + o.GetComponent<TextMeshProUGUI> ().text;
			if (o.GetComponent<Toggle> ())
				shown += o.GetComponent<Toggle> ().isOn ? " on" : " off";
			if (o.GetComponent<Animator> ())
				shown += o.GetComponent<Animator> ().GetBool ("trans") ? " closed" : " open";
			Console.WriteLine (shown);
		}
		Console.WriteLine ("volume " + AudioListener.volume.ToString (CultureInfo.InvariantCulture));
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		var o = new GameObject (name);
		if (parent)
			o.transform.SetParent (parent.transform);
		o.SetActive (active);
		return o;
	}

	static GameObject MakeButton (string name, Action click, GameObject parent = null, bool active = true) {
		var o = Make (name, parent, active);
		o.AddComponent<Button> ().onClick = click;
		return o;
	}

	static Toggle MakeToggle (string name, GameObject parent, ToggleGroup group, bool on, Action change) {
		var toggle = Make (name, parent).AddComponent<Toggle> ();
		toggle.group = group;
		toggle.isOn = on;
		toggle.onValueChanged = value => change ();
		return toggle;
	}

	// Control with its sound, the analytics and the curtain, which every scene but the first holds.
	static Control MakeControl () {
		var o = Make ("Control");
		o.AddComponent<AudioSource> ();
		o.AddComponent<Analytics> ();
		var control = o.AddComponent<Control> ();
		control.buttonsd = new AudioClip { name = "buttonsd" };
		control.Curtain = Make ("Curtain");
		control.Curtain.AddComponent<Animator> ();
		return control;
	}

	static void MakeExit (Control control, Action yes) {
		control.exitBtn = MakeButton ("exitBtn", () => control.ShowExitUI (false));
		control.exitBd = Make ("exitBd", null, false);
		MakeButton ("yes", yes, control.exitBd);
		MakeButton ("no", () => control.ShowExitUI (true), control.exitBd);
	}

	static void MenuScene () {
		var control = MakeControl ();
		control.Girl1 = Make ("Girl1");
		control.Girl1.transform.position = new Vector3 (-12, -4.07f, 76);
		control.Girl2 = Make ("Girl2");
		control.Girl2.transform.position = new Vector3 (13, -4.02f, 76);
		control.PlayBtn = MakeButton ("PlayBtn", control.SelectScene, null, false);
		control.soundBtn = MakeToggle ("soundBtn", null, null, true, control.MuteSound);
		MakeExit (control, control.ExitGame);
	}

	static void SelectScene () {
		var control = MakeControl ();
		control.GirlBtn1 = MakeButton ("GirlBtn1", control.SelectGirl1);
		control.GirlBtn2 = MakeButton ("GirlBtn2", control.SelectGirl2);
	}

	static void GameScene () {
		var control = MakeControl ();
		control.ChangeRoom = Make ("ChangeRoom");
		MakeGirl<girl1> (control, 1);
		MakeGirl<girl2> (control, 2);
		control.fireworks = Make ("fireworks", null, false);
		control.moreBtn = MakeButton ("moreBtn", control.MoreGames, null, false);
		control.replayBtn = MakeButton ("replayBtn", control.ReplayGame, null, false);
		MakeExit (control, control.BackMenu);
	}

	// Girl n with her parts, her lists, her done button and her score board; girl1 and girl2 have fields of
	// the same names, and so have Control's for each girl but for the number.
	static void MakeGirl<T> (Control control, int n) where T : MonoBehaviour, new () {
		var body = Make ("Girl" + n);
		var girl = body.AddComponent<T> ();
		var lists = Make ("GirlList" + n);
		var menu = Make ("menuList" + n, lists);
		var items = Make ("itemList" + n, lists);
		var tabs = menu.AddComponent<ToggleGroup> ();
		for (int i = 0; i < Categories.Length; i++) {
			var name = Categories [i].ToLower ();
			Make (Parts [i] + n, body).AddComponent<SpriteRenderer> ();
			MakeToggle (name + "Tab" + n, menu, tabs, i == 0, Handler (girl, "MenuChange"));
			var list = Make (name + "List" + n, items, i == 0);
			var group = list.AddComponent<ToggleGroup> ();
			var sprites = new Sprite [Sizes [i]];
			for (int k = 0; k < sprites.Length; k++) {
				sprites [k] = new Sprite { name = name + n + "-" + k };
				MakeToggle (sprites [k].name, list, group, k == 0, Handler (girl, Categories [i] + "On"));
			}
			Set (girl, name + "List", list);
			Set (girl, Sprites [i], sprites);
		}
		Set (girl, "menuList", menu);
		Set (girl, "itemList", items);
		var done = MakeButton ("doneBtn" + n, Handler (girl, "DoneChange"));
		Set (girl, "doneBtn" + n, done);
		var board = Make ("pointBd" + n, null, false);
		Set (control, "result" + n + "Text", Make ("result" + n + "Text", board).AddComponent<TextMeshProUGUI> ());
		Set (control, "Girl" + n, body);
		Set (control, "GirlList" + n, lists);
		Set (control, "doneBtn" + n, done);
		Set (control, "pointBd" + n, board);
	}

	static Action Handler (object target, string method) {
		return (Action) Delegate.CreateDelegate (typeof (Action), target, method);
	}

	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field).SetValue (target, value);
	}
}
