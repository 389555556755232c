using UnityEngine;

/// <summary>
/// The game's analytics: each event goes to the log as category/action/label.
/// </summary>
public class Analytics : MonoBehaviour {

	public static Analytics instance;

	private void Awake(){
		instance = this;
	}

	public void LogEvent(string category, string action, string label){
		Debug.Log (category + "/" + action + "/" + label);
	}
}
