/*
 * Shows the start and cancel buttons when LoadScene signals and hides the start button once a
 * fight begins. On cancel it resets shared battle state and reloads Main_02_YH.
 */
using UnityEngine;

public class ZD_ButtonKaiShi : PK_HP_YH {

	public GameObject Obj;
	public GameObject ObjQua;
	//是否开始

	static public bool isKaiShi{
		set;
		get;
	}
	

	void Start () {

		Obj.SetActive (false);
		ObjQua.SetActive (false);


	}

	void Update () {
	
		// Each signal flag is cleared after use, so it acts only once.
		if (LoadScene.isKaiSshi == true)//控制开始和取消button显示
		{
			Obj.SetActive(true);
			ObjQua.SetActive(true);
			LoadScene.isKaiSshi = false;
		} 

		if (Text.isButton == true && Fight_Start.isFight == true)//关闭 准备按钮
		{
			Obj.SetActive(false);
			Text.isButton = false;

		}


	}
	public void OnButtonKaiShi()
	{
		isKaiShi = true;
	}
	public void OnButtonQua()
	{
		Text.Counter = 0;//计数器的
		isTimePK = true;//计时器的
		Text.isSkill = false;//数字跳转
		
		is01 = false;//燕
		is02 = false;//海
		is03 = false;//犬
		is04 = false;//凡
		is05 = false;//清
		is06 = false;//香
		isSiWang = false;//死亡

		
		ShareRecTest.isKaiGuan = false;//播放录屏下的按钮
		
		Fight_Start.isFight = false;//战斗
		
		// This path leaves Left_Right.isROtate unchanged, unlike BackMain.
		Application.LoadLevel ("Main_02_YH");//循环回来的         按键
	}

	
	

}
