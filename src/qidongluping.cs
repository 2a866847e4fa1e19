/*
 * Drives the record-button icons and a three-second no-network notice. It passes record and pause
 * state to ShareRecTest through static flags and reacts to the exit flag from shipin.
 */
using UnityEngine;

public class qidongluping : MonoBehaviour {
//录屏

	GameObject lupingzhong;//发光的录屏logo
	GameObject luping;//没有发光的录屏logo
	GameObject noConnection;//没联上网络
	bool isNoconnection;//判断有没有联网
	float showTime;//判断显示时间
	


	void Start () {

		// GameObject.Find returns only active objects, so these three must be active at scene
		// start or the SetActive calls below throw.
		lupingzhong = GameObject.Find ("Buttonlupingzhong");//录屏图标
		luping = GameObject.Find ("Buttonluping");
		noConnection = GameObject.Find ("NoConnection");

		luping.SetActive (true);
		lupingzhong.SetActive (false);

		isNoconnection = false;
		noConnection.SetActive (false);


	}
	
	
	void Update () {

	
		// Consumes the exit flag from shipin: restores the idle icon, clears both recording flags,
		// then resets the flag so this runs once.
		if (shipin.isTuiChu == true) {//退出录屏
			luping.SetActive(true);
			lupingzhong.SetActive(false);
			ShareRecTest.isLuPing = false;
			ShareRecTest.isZhanTing = false;
			shipin.isTuiChu = false;

		}
		Debug.Log (showTime);

		if (isNoconnection == true) {
		
			noConnection.SetActive(true);
			// Once the accumulated time reaches 3 seconds it resets, and the check below hides the
			// notice in the same frame.
			showTime +=Time.deltaTime;
			if (showTime >= 3.0f) {
				showTime = 0;
				isNoconnection = false;
			}
		}
		if (isNoconnection == false) {

			noConnection.SetActive(false);
		}

	}
	public void OnButtonLuping()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
				{
			
			ShareRecTest.isLuPing = true;
			ShareRecTest.isZhanTing = false;
			lupingzhong.SetActive (true);
			luping.SetActive (false);
			Debug.Log ("启动录屏  + 关闭暂停");


				} else {
						isNoconnection = true;
				}


		
		
	}
	public void OnButtonZhanTing()
	{
		ShareRecTest.isZhanTing= true;
		ShareRecTest.isLuPing = false;
		luping.SetActive (true);
		lupingzhong.SetActive (false);
		Debug.Log ("启动暂停  +  关闭录屏");
	}
	public void OnButtonPro()//概述
	{
		ShareRecTest.isProflie = true;


	}

}
