/*
 * Opens and closes the recording panel. Closing also raises isTuiChu, which qidongluping consumes
 * to reset its record icons.
 */
using UnityEngine;

public class shipin : MonoBehaviour {
	public GameObject lupingKaiShi;

	void Start () {

		lupingKaiShi.SetActive (false);

	}
	public static bool isTuiChu {
		set;
		get;
	}
	
	void Update () {
	
	}
	public void OnBottonLuPin()
	{
		lupingKaiShi.SetActive (true);
	}
	public void OnBottonQua()
	{
		isTuiChu = true;
		lupingKaiShi.SetActive (false);
	}
}
