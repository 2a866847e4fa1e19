/*
 * Runs one shared cooldown for two skill buttons. Pressing a button while both fill images are
 * empty sets its flag and fills its image. Update then drains the image over 3 or 5 seconds before
 * clearing the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skill_ZS_YH : MonoBehaviour {

    public Image fill01;
    public Image fill02;

    private bool timeCD;

    public static bool isSkill01 { get; set; }
    public static bool isSkill02 { get; set; }
    public static bool isSkillKE { get; set; }

    void Start () {
        fill01.fillAmount = 0;
        fill02.fillAmount = 0;
    }
	
	void Update () {
        if (timeCD)
        {
            if (fill01.fillAmount > 0)
            {
                fill01.fillAmount -= Time.deltaTime / 3;
                // Image clamps fillAmount to 0..1, so the subtraction ends at exactly 0 and this
                // equality check fires.
                if (fill01.fillAmount == 0)
                {
                    timeCD = false;
                    isSkill01 = false;
                }
            }
            if(fill02.fillAmount > 0)
            {
                fill02.fillAmount -= Time.deltaTime / 5;
                if (fill02.fillAmount == 0)
                {
                    timeCD = false;
                    isSkill02 = false;
                }
            }
        }

        // timeCD is raised here, after the drain step, so draining starts on the Update after a
        // press.
        if (fill01.fillAmount > 0)
        {
            timeCD = true;
        }
        if (fill02.fillAmount > 0)
        {
            timeCD = true;
        }
    }

    public void OnButtonSkill01() {
        // Either image above zero blocks both buttons. isSkillKE is set on every accepted press
        // and is not cleared in this class.
        if (fill01.fillAmount == 0 && fill02.fillAmount == 0)
        {
            isSkill01 = true;
            isSkillKE = true;
            fill01.fillAmount = 1;
        }
        // Rotation is switched off even when the press is refused during cooldown.
        Left_Right.isROtate = false;
    }
    public void OnButtonSkill02(){     
        if (fill01.fillAmount == 0 && fill02.fillAmount == 0)
        {
            isSkill02 = true;
            isSkillKE = true;
            fill02.fillAmount = 1;
        }
        Left_Right.isROtate = false;
    }

}
