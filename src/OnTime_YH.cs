/*
 * Holds the static mode flags that the fighter scripts read, and provides the button handlers that
 * switch scenes. Each handler starts an async scene load and then sets the flags at once, so the
 * flags are already in place before the new scene's scripts run. Update quits the application on
 * the Escape, Home or Menu key.
 */
using UnityEngine;

public class OnTime_YH : MonoBehaviour {
	
	/// <summary>
	/// True selects fight mode in the fighter scripts; false selects display mode.
	/// </summary>
	public static bool isZD_ZS{
		get;set;
	}
	public static bool isZD_FuYuan{
		get;set;
	}

	// Use this for initialization
	void Start () {
		// Clears the death flag so a scene does not start with the death state still set.
		PK_HP_YH.isSiWang = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Menu)) {
			Application.Quit ();
		}
	}
	
	public void Button_Time() {
		// Starts loading and returns; the flag writes below happen in this same frame.
		Application.LoadLevelAsync("Text_YH_GT");
		PK_HP_YH.isSiWang = false;
		isZD_ZS = true;
		Debug.Log ("调用战斗系统");
	}
	
	public void Button_Que() {
		Application.Quit ();
	}
	
	public void OnButtonKaishi_01() {
		Application.LoadLevelAsync ("Main_02_YH");
		ShareRecTest.isKaiGuan = false;
		Debug.Log ("回到主界面");
	}

	public void Button_ZhanSi() {
		Application.LoadLevelAsync("Text_YH_ZS");
		PK_HP_YH.isSiWang = false;
		// Leaving fight mode sends the fighters into their display-mode branch.
		isZD_ZS = false;
		isZD_FuYuan = true;
		Debug.Log ("调用展示功能");
	}
}
