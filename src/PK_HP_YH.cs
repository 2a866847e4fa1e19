/*
 * Drives one NGUI health bar per fighter, and all bars share these static flags. Each frame a bar
 * takes at most one hit flag raised by an attacker class. Unless the bar's Gname object is that
 * attacker, it lowers the bar by a random amount and marks the attacker as engaged through
 * is01–is08. When the bar reaches zero it raises the shared death flag and the isPaiMing flag
 * chosen by Gname's name. A revive flag from OnTime_YH refills the bar, and leaving combat clears
 * the death flag.
 */
using UnityEngine;

public class PK_HP_YH : MonoBehaviour {
    public UISlider slider;
    public GameObject Gname;

    private bool is_Button = false;
    /// <summary>
    /// Shared by every bar; it is reset to false by the revive branch in Update and not set
    /// anywhere else in this class.
    /// </summary>
    public static bool isTimePK = false;
    /// <summary>
    /// One flag for all bars: any bar at zero sets it each frame. It is cleared by Start, by
    /// revive, and every frame while OnTime_YH.isZD_ZS is false.
    /// </summary>
    public static bool isSiWang { get; set; }
    /// <summary>
    /// Set by the death branch for the bar whose Gname name matches. These are cleared only in
    /// Start, so a revive does not reset them.
    /// </summary>
    public static bool isPaiMing1 { get; set; }
    public static bool isPaiMing2 { get; set; }
    public static bool isPaiMing3 { get; set; }
    public static bool isPaiMing4 { get; set; }
    public static bool isPaiMing5 { get; set; }
    public static bool isPaiMing6 { get; set; }
    public static bool isPaiMing7 { get; set; }
    public static bool isPaiMing8 { get; set; }

    /// <summary>
    /// Set when the matching attacker's hit lands on a bar; nothing in this class clears them.
    /// </summary>
    public static bool is01 { get; set; }
    public static bool is02 { get; set; }
    public static bool is03 { get; set; }
    public static bool is04 { get; set; }
    public static bool is05 { get; set; }
    public static bool is06 { get; set; }
    public static bool is07 { get; set; }
    public static bool is08 { get; set; }

    /// <summary>
    /// Each instance's Start rewrites the shared static flags, so every bar entering the scene
    /// clears deaths and rankings already recorded. The slider field is replaced by the UISlider on
    /// this object and filled to 1.
    /// </summary>
    void Start () {
        isSiWang = false;
        isPaiMing1 = isPaiMing2 = isPaiMing3 = isPaiMing4 = false;
        isPaiMing5 = isPaiMing6 = isPaiMing7 = isPaiMing8 = false;
        slider = this.GetComponent<UISlider>();
        slider.value = 1;
	}
	
    void Update()
    {
        // Death is cleared out of combat; a bar with health left does not clear another bar's death.
        if (!OnTime_YH.isZD_ZS)
        {
            isSiWang = false;
        }

        // The first bar that handles the revive flag clears it, so bars whose Update runs later in
        // the same frame do not see it and keep their value.
        if (OnTime_YH.isZD_FuYuan)
        {
            Debug.Log("@-@-@-@-@——@-@-@-@——@——@-@——@");
            isSiWang = false;
            isTimePK = false;
            slider.value = 1;
            OnTime_YH.isZD_FuYuan = false;

        }


        // Hits apply only while health remains and Text.isButton is false; with health left and
        // the button flag set, this frame does nothing.
        if (slider.value > 0 && !Text.isButton)
        {
            // At most one branch runs per frame, in this fixed order, and it clears the flag it
            // reads, so each hit damages only the first eligible bar to handle it. The Gname check
            // skips the attacker's own bar. For example, with New_HaiFight.isHai02 set, a bar
            // named Eff_yan at 1 loses a random 0.15–0.19, say 0.17, leaving 0.83.
            if (New_YanFight.isYan01 && Gname.name != "Eff_yan")
            {
                // Each attacker's 01 flag uses the smaller range and its 02 flag the larger. From
                // full health, nine to thirteen of these 0.08–0.12 hits empty the bar.
                slider.value -= Random.Range(0.08f, 0.12f);
                is01 = true;
                New_YanFight.isYan01 = false;
                Debug.Log("莲花妹进入战斗");
            }
            else if (New_YanFight.isYan02 && Gname.name != "Eff_yan")
            {
                slider.value -= Random.Range(0.14f, 0.20f);
                is01 = true;
                New_YanFight.isYan02 = false;
                Debug.Log("莲花妹进入战斗");
            }
            else if (New_HaiFight.isHai01 && Gname.name != "hai")
            {
                slider.value -= Random.Range(0.08f, 0.12f);
                is02 = true;
                New_HaiFight.isHai01 = false;
                Debug.Log("光头进入战斗");
            }
            else if (New_HaiFight.isHai02 && Gname.name != "hai")
            {
                slider.value -= Random.Range(0.15f, 0.19f);
                is02 = true;
                New_HaiFight.isHai02 = false;
                Debug.Log("光头进入战斗");
            }
            else if (New_QuanFight.isQuan01 && Gname.name != "ef_quan")
            {
                slider.value -= Random.Range(0.10f, 0.13f);
                is03 = true;
                New_QuanFight.isQuan01 = false;
                Debug.Log("毛犬进入战斗");
            }
            else if (New_QuanFight.isQuan02 && Gname.name != "ef_quan")
            {
                slider.value -= Random.Range(0.13f, 0.17f);
                is03 = true;
                New_QuanFight.isQuan02 = false;
                Debug.Log("毛犬进入战斗");
            }
            else if (New_FanFight.isJian01 && Gname.name != "Jian_01")
            {
                slider.value -= Random.Range(0.14f, 0.20f);
                is04 = true;
                New_FanFight.isJian01 = false;
                Debug.Log("剑客进入战斗");
            }
            else if (New_FanFight.isJian02 && Gname.name != "Jian_01")
            {
                slider.value -= Random.Range(0.2f, 0.28f);
                is04 = true;
                New_FanFight.isJian02 = false;
                Debug.Log("剑客进入战斗");
            }
            else if (New_QingFight.isQing01 && Gname.name != "qing")
            {
                slider.value -= Random.Range(0.08f, 0.12f);
                is05 = true;
                New_QingFight.isQing01 = false;
                Debug.Log("徐青进入战斗");
            }
            else if (New_QingFight.isQing02 && Gname.name != "qing")
            {
                slider.value -= Random.Range(0.15f, 0.19f);
                is05 = true;
                New_QingFight.isQing02 = false;
                Debug.Log("徐青进入战斗");
            }
            else if (New_YingWuF.isYingWu01 && Gname.name != "yingwu")
            {
                slider.value -= Random.Range(0.13f, 0.18f);
                is06 = true;
                New_YingWuF.isYingWu01 = false;
                Debug.Log("鹦鹉进入战斗");
            }
            else if (New_YingWuF.isYingWu02 && Gname.name != "yingwu")
            {
                slider.value -= Random.Range(0.25f, 0.36f);
                is06 = true;
                New_YingWuF.isYingWu02 = false;
                Debug.Log("鹦鹉进入战斗");
            }
            else if (New_KeF.isKe01 && Gname.name != "ke")
            {
                slider.value -= Random.Range(0.07f, 0.11f);
                is07 = true;
                New_KeF.isKe01 = false;
                Debug.Log("柯进入战斗");
            }
            else if (New_KeF.isKe02 && Gname.name != "ke")
            {
                slider.value -= Random.Range(0.14f, 0.20f);
                is07 = true;
                New_KeF.isKe02 = false;
                Debug.Log("柯进入战斗");
            }
            else if (New_XiangF.isXiang01 && Gname.name != "ef_xiang")
            {
                slider.value -= Random.Range(0.14f, 0.18f);
                is08 = true;
                New_XiangF.isXiang01 = false;
                Debug.Log("香进入战斗");
            }
            else if (New_XiangF.isXiang02 && Gname.name != "ef_xiang")
            {
                slider.value -= Random.Range(0.16f, 0.24f);
                is08 = true;
                New_XiangF.isXiang02 = false;
                Debug.Log("香进入战斗");
            }
        }
        else if (slider.value <=0 )
        {
            isSiWang = true;

            // Gname's name selects which ranking flag to raise; a name not listed here still sets
            // isSiWang but no ranking flag.
            if (Gname.name == "Eff_yan")
            {
                isPaiMing1 = true;
                Debug.Log("莲花要死啦");
            }
            else if (Gname.name == "hai")
            {
                isPaiMing2 = true;
                Debug.Log("光头要死啦");
            }
            else if (Gname.name == "ef_quan")
            {
                isPaiMing3 = true;
                Debug.Log("毛犬要死啦");
            }
            else if (Gname.name == "Jian_01")
            {
                isPaiMing4 = true;
                Debug.Log("剑客要死啦");
            }
            else if (Gname.name == "qing")
            {
                isPaiMing5 = true;
                Debug.Log("徐青要死啦");
            }
            else if (Gname.name == "yingwu")
            {
                isPaiMing6 = true;
                Debug.Log("鹦鹉要死啦");
            }
            else if (Gname.name == "ke")
            {
                isPaiMing7 = true;
                Debug.Log("柯要死啦！");
            }
            else if (Gname.name == "ef_xiang")
            {
                isPaiMing8 = true;
                Debug.Log("香要死啦  ");
            }
        }
    }

}
