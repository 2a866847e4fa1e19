/*
 * Holds the static isROtate switch that XuanZhuan reads before applying drag rotation.
 */
using UnityEngine;

public class Left_Right : MonoBehaviour {
//控制左右旋转的


	 int Counter;//计数器


	void Start () {
	
	}
	
	
	void Update () {
	
	}
	public static bool isROtate{
		set;
		get;
	}
	public void OnButtonSkill01()
	{
		// Both buttons share one counter, which goes to 1 and then back to 0 on the next press.
		Counter++;
		if (Counter == 1) {

		}

		if (Counter == 2) {
			Counter = 0;
		
		}
		
	}
	public void OnButtonSkill02()
	{
		Counter++;
		if (Counter == 1) {

		}
		
		if (Counter == 2) {
			Counter = 0;
			
		}
		
	}

}
