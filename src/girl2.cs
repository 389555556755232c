/*
 * Holds the second girl's dress-up state: each item category is a list of UI toggles whose index
 * picks both a sprite and a fixed score. Start collects the toggles, and Update copies the picked
 * sprite of each category onto girl2's named sprite objects every frame. Every item button handler
 * recomputes totalp, which Control reads for the score board and the winner. The done button hands
 * control back to Control, which either switches to girl1 or starts the final reveal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class girl2 : MonoBehaviour {

	public GameObject menuList, itemList;
	public GameObject hairList, dressList, shoeList, purseList, neckList;
	public GameObject earList, glassList, hatList;
	public GameObject doneBtn2;
	public Sprite[] Hairs, Dresses, Shoes, Ears, Necks, Purses, Glasses, Hats;
	/// <summary>
	/// Filled in Start in hierarchy order; position i in each array lines up with index i of the
	/// matching sprite array and with the i-th branch in CheckPoints.
	/// </summary>
	Toggle[] menuTgle;
	Toggle[] allhairs, alldresses, allshoes, allears, allnecks, allpurses, allglasses, allhats;
	/// <summary>
	/// Per-category scores; each int field starts at 0 and keeps its last value when no toggle in
	/// its category is on.
	/// </summary>
	int hairp, dressp, shoep, earp, neckp, pursep, glassp, hatp;
	public int totalp;

	void Start () {
		menuTgle = menuList.GetComponentsInChildren <Toggle> ();
		allhairs = hairList.GetComponentsInChildren <Toggle> ();
		alldresses = dressList.GetComponentsInChildren <Toggle> ();
		allshoes = shoeList.GetComponentsInChildren <Toggle> ();
		allears = earList.GetComponentsInChildren <Toggle> ();
		allnecks = neckList.GetComponentsInChildren <Toggle> ();
		allpurses = purseList.GetComponentsInChildren <Toggle> ();
		allglasses = glassList.GetComponentsInChildren <Toggle> ();
		allhats = hatList.GetComponentsInChildren <Toggle> ();
		// Scored once here so totalp is set before the player taps anything.
		CheckPoints ();
	}

	void Update () {
		// For each category, the index of the toggle that is on picks the sprite; if several are
		// on the last one wins, and with none on the sprite is left unchanged. GameObject.Find
		// looks the targets up by name every frame, so they must exist and be active.
		for (int i = 0; i < allhairs.Length; i++) {
			if (allhairs [i].isOn) {
				GameObject.Find ("Hair2").GetComponent <SpriteRenderer> ().sprite = Hairs[i];
			}
		}
		for (int i = 0; i < alldresses.Length; i++) {
			if (alldresses [i].isOn) {
				GameObject.Find ("Dress2").GetComponent <SpriteRenderer> ().sprite = Dresses[i];
			}
		}
		for (int i = 0; i < allshoes.Length; i++) {
			if (allshoes [i].isOn) {
				GameObject.Find ("Shoe2").GetComponent <SpriteRenderer> ().sprite = Shoes[i];
			}
		}
		for (int i = 0; i < allears.Length; i++) {
			if (allears [i].isOn) {
				GameObject.Find ("Ear2").GetComponent <SpriteRenderer> ().sprite = Ears [i];
			}
		}
		for (int i = 0; i < allpurses.Length; i++) {
			if (allpurses [i].isOn) {
				GameObject.Find ("Bag2").GetComponent <SpriteRenderer> ().sprite = Purses [i];
			}
		}
		for (int i = 0; i < allnecks.Length; i++) {
			if (allnecks [i].isOn) {
				GameObject.Find ("Neck2").GetComponent <SpriteRenderer> ().sprite = Necks [i];
			}
		}
		for (int i = 0; i < allglasses.Length; i++) {
			if (allglasses [i].isOn) {
				GameObject.Find ("Glass2").GetComponent <SpriteRenderer> ().sprite = Glasses [i];
			}
		}
		for (int i = 0; i < allhats.Length; i++) {
			if (allhats [i].isOn) {
				GameObject.Find ("Hat2").GetComponent <SpriteRenderer> ().sprite = Hats [i];
			}
		}
	}

	public void MenuChange(){
		Control.instance.PlayButtonSd ();
		// Menu toggle i shows child i of itemList and hides the others, so itemList needs at least
		// as many children as there are menu toggles.
		for (int i = 0; i < menuTgle.Length; i++) {
			if (menuTgle[i].isOn) {
				itemList.transform.GetChild (i).gameObject.SetActive (true);
			} else {
				itemList.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Every item handler plays the click and rescores all categories; the category in the name
	/// does not limit what CheckPoints reads.
	/// </summary>
	public void HairOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void DressOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void ShoeOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void EarOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void NeckOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void PurseOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void GlassOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void HatOn(){
		Control.instance.PlayButtonSd ();
		CheckPoints ();
	}

	public void CheckPoints(){
		//HAIR
		if (allhairs[0].isOn) {
			hairp = 14;
		} else if (allhairs[1].isOn) {
			hairp = 18;
		} else if (allhairs[2].isOn) {
			hairp = 19;
		} else if (allhairs[3].isOn) {
			hairp = 15;
		} else if (allhairs[4].isOn) {
			hairp = 16;
		} else if (allhairs[5].isOn) {
			hairp = 17;
		}
		//DRESS
		if (alldresses[0].isOn) {
			dressp = 38;
		} else if (alldresses[1].isOn) {
			dressp = 34;
		} else if (alldresses[2].isOn) {
			dressp = 39;
		} else if (alldresses[3].isOn) {
			dressp = 36;
		} else if (alldresses[4].isOn) {
			dressp = 37;
		} else if (alldresses[5].isOn) {
			dressp = 44;
		} else if (alldresses[6].isOn) {
			dressp = 40;
		} else if (alldresses[7].isOn) {
			dressp = 35;
		} else if (alldresses[8].isOn) {
			dressp = 42;
		} else if (alldresses[9].isOn) {
			dressp = 33;
		}
		//SHOE
		if (allshoes[0].isOn) {
			shoep = 10;
		} else if (allshoes[1].isOn) {
			shoep = 9;
		} else if (allshoes[2].isOn) {
			shoep = 12;
		} else if (allshoes[3].isOn) {
			shoep = 14;
		} else if (allshoes[4].isOn) {
			shoep = 9;
		} else if (allshoes[5].isOn) {
			shoep = 8;
		}
		//NECK
		if (allnecks[0].isOn) {
			neckp = 0;
		}
		if (allnecks[1].isOn) {
			neckp = 7;
		} else if (allnecks[2].isOn) {
			neckp = 9;
		} else if (allnecks[3].isOn) {
			neckp = 11;
		} else if (allnecks[4].isOn) {
			neckp = 8;
		} else if (allnecks[5].isOn) {
			neckp = 10;
		}
		//EARRING
		if (allears[0].isOn) {
			earp = 0;
		}
		if (allears[1].isOn) {
			earp = 11;
		} else if (allears[2].isOn) {
			earp = 12;
		} else if (allears[3].isOn) {
			earp = 10;
		} else if (allears[4].isOn) {
			earp = 9;
		} else if (allears[5].isOn) {
			earp = 8;
		} else if (allears[6].isOn) {
			earp = 7;
		}
		//PURSE
		if (allpurses[0].isOn) {
			pursep = 0;
		}
		if (allpurses[1].isOn) {
			pursep = 8;
		} else if (allpurses[2].isOn) {
			pursep = 10;
		} else if (allpurses[3].isOn) {
			pursep = 9;
		} else if (allpurses[4].isOn) {
			pursep = 13;
		} else if (allpurses[5].isOn) {
			pursep = 7;
		}
		//GLASS
		if (allglasses[0].isOn) {
			glassp = 0;
		}
		if (allglasses[1].isOn) {
			glassp = 8;
		} else if (allglasses[2].isOn) {
			glassp = 10;
		} else if (allglasses[3].isOn) {
			glassp = 9;
		} else if (allglasses[4].isOn) {
			glassp = 13;
		} else if (allglasses[5].isOn) {
			glassp = 14;
		}
		//HAT
		if (allhats[0].isOn) {
			hatp = 0;
		}
		if (allhats[1].isOn) {
			hatp = 12;
		} else if (allhats[2].isOn) {
			hatp = 13;
		} else if (allhats[3].isOn) {
			hatp = 11;
		} else if (allhats[4].isOn) {
			hatp = 10;
		} else if (allhats[5].isOn) {
			hatp = 9;
		} else if (allhats[6].isOn) {
			hatp = 7;
		}

		// Example: with the first entry on in every list, the total is 14 + 38 + 10 = 62. Picking
		// hair 2 and dress 5 instead gives 19 + 44 + 10 = 73.
		totalp = hairp + dressp + shoep + earp + neckp + pursep + glassp + hatp;
		Debug.Log (totalp);
	}

	public void DoneChange(){
		Control.instance.PlayButtonSd ();
		StartCoroutine (ReadyNext());
	}

	/// <summary>
	/// After half a second the done button hides and girl2 is marked done. If girl1 has already
	/// finished, the final reveal starts; otherwise Control swaps to girl1.
	/// </summary>
	IEnumerator ReadyNext(){
		yield return new WaitForSeconds (0.5f);
		doneBtn2.SetActive (false);
		Control.instance.DoneGirl2 ();
		if (Control.instance.g1done) {
			Control.instance.ReadytoFinal();
		} else {
			Control.instance.ChangeGirl1();
		}
	}

}
