/*
 * Sets the shared isFight flag once the start button and OnTime_YH.isZD_ZS are both true, and
 * clears it when PK_HP_YH.isSiWang is true.
 */
using UnityEngine;

public class Fight_Start : MonoBehaviour {

    public static bool isFight
    {
        get;
        set;
    }
	void Start () {
        isFight = false;
        ZD_ButtonKaiShi.isKaiShi = false;
	}
	
	void Update () {
        if (ZD_ButtonKaiShi.isKaiShi==true&&OnTime_YH.isZD_ZS==true)
        {
            isFight = true;
        }
        if (PK_HP_YH.isSiWang==true)
        {
            isFight = false;
        }
	}
}
