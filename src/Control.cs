/*
 * Drives the menu, selection and dress-up scenes of a two-girl styling game from one MonoBehaviour
 * that other scripts reach through a static instance. Start applies the saved sound setting and
 * loads the banner and interstitial ads. In GameScene, Start also hides the side of the girl not
 * picked, using the static theme flag. Button handlers start coroutines that close the curtain
 * through tranState, may show the interstitial, and then load a scene or swap which girl is shown.
 * Once both done flags are set, FinalLook runs a timed reveal, and Update counts each score board
 * up to its girl's totalp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using GoogleMobileAds.Api;

public class Control : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the girl scripts can reach it from their Start and button handlers; the
	/// Control that wakes last in a scene owns it.
	/// </summary>
	public static Control instance;

	public GameObject Girl1, Girl2, ChangeRoom, Curtain;
	public GameObject PlayBtn, GirlBtn1, GirlBtn2;
	public GameObject GirlList1, GirlList2;
	public GameObject doneBtn1, doneBtn2;
	public GameObject exitBd, exitBtn;
	public GameObject pointBd1, pointBd2, fireworks;
	public GameObject moreBtn, replayBtn;

	private AudioSource sounds;
	public AudioClip buttonsd;
	public Toggle soundBtn;
	private Animator curAnim;
	/// <summary>
	/// Update sends this to the curtain animator's trans parameter every frame; coroutines set it
	/// true to close the curtain and false to open it.
	/// </summary>
	public bool tranState;
	/// <summary>
	/// girlbu runs the menu walk-in in Update. g1done and g2done record which girl has pressed
	/// done, and the second one to finish triggers ReadytoFinal instead of a girl swap.
	/// </summary>
	public bool mute, exitbu, girlbu, g1done, g2done;
	public TextMeshProUGUI result1Text, result2Text;
	public static bool theme;
	/// <summary>
	/// Frame counters for the two score boards; each grows by one per frame while its board is
	/// shown.
	/// </summary>
	int run1, run2;

	private InterstitialAd interstitial;
	private BannerView bannerView;
	private AdRequest request;

	private void Awake(){
		instance = this;
	}

	void Start () {

		string bannerId = "YOUR_BANNER_AD_UNIT_ID";
		string interstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		Analytics.instance.LogEvent ("Start", "Start", "AppStarted");

		bannerView = new BannerView (bannerId, AdSize.SmartBanner, AdPosition.Top);

		interstitial = new InterstitialAd (interstitialId);

		request = new AdRequest.Builder ().Build();
		interstitial.LoadAd (request);
		bannerView.LoadAd (request);

		sounds = GetComponent <AudioSource> ();

		if (Curtain && Curtain.activeSelf) {
			curAnim = Curtain.GetComponent <Animator> ();
		}

		// Volume follows the saved choice only if one exists; with no saved key the listener
		// volume is left as it is.
		if(PlayerPrefs.HasKey("GameSound")){
			if(PlayerPrefs.GetInt("GameSound") == 1){
				AudioListener.volume = 1;
			}else
				AudioListener.volume = 0;
		}

		if (SceneManager.GetActiveScene().name == "MenuScene") {
			if(PlayerPrefs.HasKey("GameSound")){
				if(PlayerPrefs.GetInt("GameSound") == 1){
					soundBtn.isOn = true;
				}else
					soundBtn.isOn = false;
			}

			StartCoroutine (StartPlayBtn ());

			// The menu shows no banner: it is destroyed right after being loaded.
			bannerView.Destroy ();
		}

		// theme is static, so it keeps the choice made in SelectScene across the scene load. When it
		// is true, the player starts dressing girl1 and girl2's side is hidden.
		if (SceneManager.GetActiveScene ().name == "GameScene") {
			if (theme) {
				Girl2.SetActive (false);
				GirlList2.SetActive (false);
				doneBtn2.SetActive (false);
			} else {
				Girl1.SetActive (false);
				GirlList1.SetActive (false);
				doneBtn1.SetActive (false);
			}
		}
	}

	void Update () {
		// Pushed every frame, so the curtain animator follows tranState wherever a coroutine sets
		// it. A scene whose curtain was missing or hidden at Start has no animator to push to.
		if (curAnim)
			curAnim.SetBool ("trans", tranState);
		if (SceneManager.GetActiveScene ().name == "MenuScene") {
			if (girlbu) {
				// Girl1 moves right at 8 units per second and Girl2 left at 7.7. Only Girl1's x is
				// checked, and both are then snapped to fixed spots, which removes any overshoot
				// from the last frame.
				Girl1.transform.Translate (Vector3.right * 8 * Time.deltaTime);
				Girl2.transform.Translate (Vector3.left * 7.7f * Time.deltaTime);
				if (Girl1.transform.position.x >= -2.94f) {
					girlbu = false;
					Girl1.transform.position = new Vector3 (-2.94f, -4.07f, 76);
					Girl2.transform.position = new Vector3 (3.59f, -4.02f, 76);
				}
			}

			if (Input.GetKey (KeyCode.Escape)) {
				//do nothing
			}
		}

		if (SceneManager.GetActiveScene ().name == "GameScene") {
			if (pointBd1 && pointBd1.activeSelf) {
				// The board shows the frame count until it reaches the girl's totalp and is then
				// held at totalp. With totalp 63 it reads 1, 2, … 62, then 63 from the 63rd frame
				// on, while run1 keeps growing.
				run1++;
				result1Text.text = run1.ToString();
				if (run1 >= Girl1.GetComponent<girl1> ().totalp) {
					result1Text.text = Girl1.GetComponent<girl1> ().totalp.ToString();
				}
			}
			// Same count-up for girl2's board against girl2's totalp.
			if (pointBd2 && pointBd2.activeSelf) {
				run2++;
				result2Text.text = run2.ToString ();
				if (run2 >= Girl2.GetComponent<girl2> ().totalp) {
					result2Text.text = Girl2.GetComponent<girl2> ().totalp.ToString (); 
				}
			}
		}
	}

	void OnDisable(){
		bannerView.Destroy ();
	}

	public void PlayButtonSd(){
		sounds.PlayOneShot (buttonsd);
	}

	public void MuteSound(){
		// Flips the flag and saves 0 for muted or 1 for sound on, the same key Start reads on the
		// next scene load.
		mute = !mute;
		if(mute){
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("GameSound", 0);
		}else if(!mute){
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("GameSound", 1);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Starts the menu walk-in in Update and shows the play button two seconds later.
	/// </summary>
	IEnumerator StartPlayBtn(){
		girlbu = true;
		yield return new WaitForSeconds (2);
		PlayBtn.SetActive (true);
	}

	public void ShowExitUI(bool exit){
		PlayButtonSd ();
		exit = !exit;
		exitBd.SetActive (exit);
	}

	public void ExitGame(){
		PlayButtonSd ();
		StartCoroutine (QuitGame ());
	}

	IEnumerator QuitGame(){
		yield return new WaitForSeconds (0.5f);
		Application.Quit ();
	}

	/// <summary>
	/// Closes the curtain for two seconds, then opens it. Callers wait those same two seconds
	/// before loading or swapping content, so the change happens while the curtain is shut.
	/// </summary>
	IEnumerator MoveState(){
		tranState = true;
		yield return new WaitForSeconds (2);
		tranState = false;
	}

	public void SelectScene(){
		sounds.PlayOneShot (buttonsd);
		StartCoroutine (StartSelectScene ());
	}

	/// <summary>
	/// Timeline: one second after the click the curtain closes, and the scene loads two seconds
	/// later, as MoveState reopens it.
	/// </summary>
	IEnumerator StartSelectScene(){
		yield return new WaitForSeconds (1);
		StartCoroutine (MoveState ());
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("SelectScene");
	}

	public void BackMenu(){
		sounds.PlayOneShot (buttonsd);
		exitBd.SetActive (false);
		StartCoroutine (ExittoMenu ());
	}

	/// <summary>
	/// Shared by the back and replay buttons. The interstitial is shown only when it has already
	/// loaded; otherwise the ad is skipped and the menu still loads.
	/// </summary>
	IEnumerator ExittoMenu(){
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (MoveState ());
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("MenuScene");
	}

	public void SelectGirl1(){
		sounds.PlayOneShot (buttonsd);
		StartCoroutine (GoGirl1());
		Analytics.instance.LogEvent ("Menu", "Chose girl", "Girl1");
	}

	/// <summary>
	/// Hides the chosen button after one second and closes the curtain a second later. It then sets
	/// theme to true before loading GameScene, where Start reads it to show girl1 first.
	/// </summary>
	IEnumerator GoGirl1(){
		yield return new WaitForSeconds (1);
		GirlBtn1.SetActive (false);
		yield return new WaitForSeconds (1);
		StartCoroutine (MoveState ());
		theme = true;
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("GameScene");
	}

	public void SelectGirl2(){
		sounds.PlayOneShot (buttonsd);
		StartCoroutine (GoGirl2());
		Analytics.instance.LogEvent ("Menu", "Chose girl", "Girl2");
	}

	/// <summary>
	/// Same four-second sequence as GoGirl1, but theme becomes false, so GameScene starts on girl2.
	/// </summary>
	IEnumerator GoGirl2(){
		yield return new WaitForSeconds (1);
		GirlBtn2.SetActive (false);
		yield return new WaitForSeconds (1);
		StartCoroutine (MoveState ());
		theme = false;
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("GameScene");
	}

	public void DoneGirl1(){
		g1done = true;
	}

	public void DoneGirl2(){
		g2done = true;
	}

	public void ChangeGirl1(){
		StartCoroutine (MakeGirl1 ());
	}

	public void ChangeGirl2(){
		StartCoroutine (MakeGirl2 ());
	}

	/// <summary>
	/// Runs when girl2 finishes first. Behind the closing curtain and a possible interstitial,
	/// girl2's side is hidden and girl1 is shown with her list and done button.
	/// </summary>
	IEnumerator MakeGirl1(){
		yield return new WaitForSeconds (1);
		StartCoroutine (MoveState ());
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		yield return new WaitForSeconds (2);
		Girl2.SetActive (false);
		GirlList2.SetActive (false);
		Girl1.SetActive (true);
		GirlList1.SetActive (true);
		doneBtn1.SetActive (true);
	}

	/// <summary>
	/// Mirror of MakeGirl1 for the case where girl1 finished first.
	/// </summary>
	IEnumerator MakeGirl2(){
		yield return new WaitForSeconds (1);
		StartCoroutine (MoveState ());
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		yield return new WaitForSeconds (2);
		Girl2.SetActive (true);
		GirlList2.SetActive (true);
		Girl1.SetActive (false);
		GirlList1.SetActive (false);
		doneBtn2.SetActive (true);
	}

	/// <summary>
	/// Reached once both done flags are set. It closes the curtain at once rather than through
	/// MoveState, and FinalLook reopens it.
	/// </summary>
	public void ReadytoFinal(){
		tranState = true;
		doneBtn2.SetActive (false);
		doneBtn1.SetActive (false);
		StartCoroutine (FinalLook());
	}

	/// <summary>
	/// Reveal timeline: at 1 s both girls and lists hide; at 3 s the dressing room and exit button
	/// hide and the curtain opens. At 4 s both girls return at stage spots, at 6 s the score boards
	/// appear and Update starts counting, at 8 s the fireworks start and at 10 s the more and
	/// replay buttons appear.
	/// </summary>
	IEnumerator FinalLook(){
		yield return new WaitForSeconds (1);
		Girl1.SetActive (false);
		Girl2.SetActive (false);
		GirlList1.SetActive (false);
		GirlList2.SetActive (false);
		yield return new WaitForSeconds (2);
		ChangeRoom.SetActive (false);
		exitBtn.SetActive (false);
		tranState = false;
		yield return new WaitForSeconds (1);
		Girl1.SetActive (true);
		Girl2.SetActive (true);
		Girl1.transform.position = new Vector3 (-1.3f, -0.43f, 48.8f);
		Girl2.transform.position = new Vector3 (1.91f, -0.4f, 48.8f);
		yield return new WaitForSeconds (2);
		pointBd1.SetActive (true);
		pointBd2.SetActive (true);
		yield return new WaitForSeconds (2);
		// The fireworks stay where they were placed when girl1 scores strictly higher; on a tie or
		// a girl2 win they move to x 5.89.
		if (Girl1.GetComponent<girl1> ().totalp > Girl2.GetComponent<girl2> ().totalp) {
			fireworks.SetActive (true);
		} else {
			fireworks.SetActive (true);
			fireworks.transform.position = new Vector3 (5.89f, 0, 0);
		}
		yield return new WaitForSeconds (2);
		moreBtn.SetActive (true);
		replayBtn.SetActive (true);
	}

	public void ReplayGame(){
		sounds.PlayOneShot (buttonsd);
		StartCoroutine (ExittoMenu ());
	}

	public void MoreGames(){
		sounds.PlayOneShot (buttonsd);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}
