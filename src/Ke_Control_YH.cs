/*
 * Drives a second unit's two skill animations and effects, built like Jian_Control_YH, from static
 * flags and two modes chosen by OnTime_YH.isZD_ZS. Update toggles HP, advances two timers and
 * starts a skill inside m_time's window. OnTime01 and OnTime02 stop it and set isKe01 or isKe02.
 * In the second mode, starts also require Skill_ZS_YH.isSkillKE, which is cleared every frame a
 * skill runs.
 */
using UnityEngine;

public class Ke_Control_YH : MonoBehaviour
{
    private Animator anim;

    public GameObject ef_qing_atk01;
    public GameObject ef_qing_atk02;
    public GameObject HP;


    /// <summary>
    /// Shared by both OnTime methods and only incremented, so only the very first call zeroes time.
    /// </summary>
    int Counter = 0;
    float time = 0;
    /// <summary>
    /// m_time wraps at 3.5 for skill 1 and 1.8 for skill 2. Starts fire only in its first 0.3
    /// seconds in the first mode, or 0.1 seconds in the second.
    /// </summary>
    float m_time = 0;
    bool isTrigger = false;

    public static bool isKe { get; set; }
    float speed = 1;


    public static bool isKe01 { get; set; }
    public static bool isKe02 { get; set; }

    bool isSkill01 = false;
    bool isSkill02 = false;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        ef_qing_atk01.SetActive(false);
        ef_qing_atk02.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Scans every frame, but the test inside requires isKe, which is set only in the first
        // mode with the collider enabled.
        OverlapSphere_Test(this.transform, 1800);
        if (OnTime_YH.isZD_ZS == false)
        {
            HP.SetActive(false);
        }
        else if (collider.enabled == false)
        {
            isKe = false;
            HP.SetActive(false);
        }
        else
        {
            isKe = true;
            HP.SetActive(true);
        }

        if (OnTime_YH.isZD_ZS == true)
        {
            // While isTimePK is true, both timers restart from zero each frame.
            if (PK_HP_YH.isTimePK == true)
            {
                time = 0;
                m_time = 0;
            }
            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;


            if (isTrigger == true && Text.isOne == true && Text.isTwo == true)
            {



                // SkillSeven in (60, 66] picks skill 1, and above 66 picks skill 2. Clearing
                // Text.isskill07 on start blocks a repeat until it is set true again.
                if (Text.SkillSeven <= 66f && Text.SkillSeven > 60f && PK_HP_YH.isSiWang == false && Text.isskill07 == true)
                {
                    // At m_time 2.0 neither branch acts. It must pass 3.5, wrap to 0, and the next
                    // frame at or below 0.3 starts the skill.
                    if (m_time > 3.5f)
                    {
                        m_time = 0;
                    }
                    else if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill01", true);
                        ef_qing_atk01.SetActive(true);
                        isSkill01 = true;
                        Text.isskill07 = false;
                    }
                }
                else
                {
                    anim.SetBool("Skill01", false);
                }
                if (isSkill01 == true)
                {
                    OnTime01();
                }
                if (Text.SkillSeven > 66f && PK_HP_YH.isSiWang == false && Text.isskill07 == true)
                {
                    if (m_time > 1.8f)
                    {
                        m_time = 0;
                    }
                    else if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill02", true);
                        ef_qing_atk02.SetActive(true);
                        isSkill02 = true;
                        Text.isskill07 = false;
                    }
                }
                else
                {
                    anim.SetBool("Skill02", false);
                }
                if (isSkill02 == true)
                {
                    OnTime02();
                }
            }
            // Unlike the other unit, this death check runs only in the first mode and sets the
            // lowercase "dead" parameter.
            if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing7 == true)
            {
                anim.SetBool("dead", true);
                isTrigger = false;
            }


        }
        else if (OnTime_YH.isZD_ZS == false)
        {
            // Entering the second mode zeroes the timers once and sets isTimePK true, so the reset
            // does not repeat.
            if (PK_HP_YH.isTimePK == false)
            {
                time = 0;
                m_time = 0;
                PK_HP_YH.isTimePK = true;
            }
            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;
            // Second-mode starts need the Skill_ZS_YH flag, XuanZhuan.m_isSkill and isSkillKE.
            // Text.isskill07 is not touched here.
            if (Skill_ZS_YH.isSkill01 == true && XuanZhuan.m_isSkill && Skill_ZS_YH.isSkillKE)
            {
                if (m_time > 3.5f)
                {
                    m_time = 0;
                }
                else if (m_time <= 0.1f)
                {
                    anim.SetBool("Skill01", true);
                    ef_qing_atk01.SetActive(true);
                    isSkill01 = true;
                }
            }
            else
            {
                anim.SetBool("Skill01", false);
            }
            if (isSkill01 == true)
            {
                OnTime01();
                // Clearing isSkillKE while the skill runs makes the start conditions fail from the
                // next frame, so the Skill01 bool drops.
                Skill_ZS_YH.isSkillKE = false;
            }

            if (Skill_ZS_YH.isSkill02 == true && XuanZhuan.m_isSkill && Skill_ZS_YH.isSkillKE)
            {
                if (m_time > 1.8f)
                {
                    m_time = 0;
                }
                else if (m_time <= 0.1f)
                {
                    anim.SetBool("Skill02", true);
                    ef_qing_atk02.SetActive(true);
                    isSkill02 = true;
                }
            }
            else
            {
                anim.SetBool("Skill02", false);
            }
            if (isSkill02 == true)
            {
                OnTime02();
                Skill_ZS_YH.isSkillKE = false;
            }
        }
    }
    /// <summary>
    /// 持续时间1
    /// </summary>
    void OnTime01()
    {
        // Skill 1 ends when time reaches 1.65, which clears Skill_ZS_YH.isSkill01, sets isKe01 and
        // hides the effect. At 3.5 or more time is zeroed instead, putting off the end.
        Counter++;
        if (Counter <= 1)
        {
            time = 0;
        }
        if (time >= 3.5f)
        {

            time = 0;

            return;
        }

        if (time >= 1.65f && Counter > 1)
        {

            Skill_ZS_YH.isSkill01 = false;

            isKe01 = true;
            isSkill01 = false;
            ef_qing_atk01.SetActive(false);

        }
    }
    void OnTime02()
    {
        // Skill 2 ends only while time is between 1.65 and 1.8. A frame landing at 1.8 or later
        // zeroes time, so the end waits for the next pass through that window.
        Counter++;
        if (Counter <= 1)
        {
            time = 0;
        }
        if (time >= 1.8f)
        {

            time = 0;

            return;
        }

        if (time >= 1.65f && Counter > 1)
        {
            Skill_ZS_YH.isSkill02 = false;
            isKe02 = true;
            ef_qing_atk02.SetActive(false);
            isSkill02 = false;

        }
    }

    void OverlapSphere_Test(Transform tra01, float radius01)
    {
        // Sets isTrigger when any collider within radius01 has a tag other than Ke or Untagged. It
        // never clears the flag.
        Collider[] colliders = Physics.OverlapSphere(tra01.position, radius01);
        if (colliders.Length > 0 && colliders[0] != null)
        {
            foreach (Collider c in colliders)
            {
                if (c.tag != "Ke" && c.tag != "Untagged" && isKe == true)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
