/*
 * Reset handler: clears the shared counter, timer, character, fight, recording-button and rotation
 * flags, then reloads the Main_02_YH scene to return to the menu.
 */
using UnityEngine;

public class BackMain : PK_HP_YH {//游戏内部 按钮


	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	public void OnButtonJumpMain02()
	{
		
		Text.Counter = 0;//计数器
		isTimePK = true;
		Text.isSkill = false;
		
		is01 = false;
		is02 = false;
		is03 = false;
		is04 = false;
		is05 = false;
		is06 = false;
		isSiWang = false;
		
		Fight_Start.isFight = false;//战斗
		
		ShareRecTest.isKaiGuan = false;//播放录屏下的按钮
		
		Left_Right.isROtate = false;//左右旋转
		
		Application.LoadLevel ("Main_02_YH");


	}









}
