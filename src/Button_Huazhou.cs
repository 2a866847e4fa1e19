/*
 * Shows one character scroll at a time from static flags that XuanZhuan sets when a tagged model
 * enters its trigger. While XuanZhuan.isTagQua is true it checks isTag01 to isTag08 in order,
 * hides every scroll and shows the one for the first flag found. When isTagQua is false it clears
 * all eight flags and hides every scroll.
 */
using UnityEngine;

public class Button_Huazhou : MonoBehaviour {//人物头像显示器

	public GameObject[] Buttom_Name;

	void Start () {
		for (int i = 0; i < Buttom_Name.Length; i++) {
						Buttom_Name [i].SetActive(false);
				}

	}
	
	
	/// <summary>
	/// LateUpdate runs after every Update in a frame, so it sees the isTagQua value XuanZhuan
	/// computed this frame. Flag n shows Buttom_Name[n-1]; for example isTag03 shows index 2, while
	/// isTag08 only hides everything.
	/// </summary>
	void LateUpdate () {
				
				if (XuanZhuan.isTagQua == true) {
						Debug.Log ("开始准备显示画轴。。。。。。");
			
						if (XuanZhuan.isTag01 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [0].SetActive (true);
								Debug.Log ("画轴显示出来了 @ 燕 @");
				
						} else if (XuanZhuan.isTag02 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [1].SetActive (true);
								Debug.Log ("画轴显示出来了 @ 海 @");
				
						}else if (XuanZhuan.isTag03 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [2].SetActive (true);
								Debug.Log ("画轴显示出来了 @ 犬 @");
				
						}else if (XuanZhuan.isTag04 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [3].SetActive (true);
								Debug.Log ("画轴显示出来了 @ 凡 @");
				
						}else if (XuanZhuan.isTag05 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [4].SetActive (true);
								Debug.Log ("画轴显示出来了 @ 清 @");
				
						}else if (XuanZhuan.isTag06 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [5].SetActive (true);
								Debug.Log ("画轴显示出来了 & 香 &");
				
						}else if (XuanZhuan.isTag07 == true) {
				
								OnButton_NameFalse ();
								Buttom_Name [6].SetActive (true);
								Debug.Log ("画轴显示出来了 & 柯 &");
				
						}else if (XuanZhuan.isTag08 == true) {
				
								OnButton_NameFalse ();
				
						}
			
						
				} else if (XuanZhuan.isTagQua == false) {
						XuanZhuan.isTag01 = false;
						XuanZhuan.isTag02 = false;
						XuanZhuan.isTag03 = false;
						XuanZhuan.isTag04 = false;
						XuanZhuan.isTag05 = false;
						XuanZhuan.isTag06 = false;
						XuanZhuan.isTag07 = false;
						XuanZhuan.isTag08 = false;
						OnButton_NameFalse ();
			
						Debug.Log ("还没有准备好把 看看Debug");
				}
		}
	
	
	/// <summary>
	/// Indexes 0 to 6 directly, so Buttom_Name needs at least seven entries or this throws.
	/// </summary>
	private void OnButton_NameFalse()
	{

			
								Buttom_Name [0].SetActive (false);
								Buttom_Name [1].SetActive (false);
								Buttom_Name [2].SetActive (false);
								Buttom_Name [3].SetActive (false);
								Buttom_Name [4].SetActive (false);
								Buttom_Name [5].SetActive (false);
								Buttom_Name [6].SetActive (false);
	} 
}
