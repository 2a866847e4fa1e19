/*
 * Drives one unit's two skill animations and effects from static flags shared with other classes,
 * in two modes chosen by OnTime_YH.isZD_ZS. Each frame Update shows or hides the HP object and
 * advances two timers. When a skill's conditions hold early in m_time's cycle, it starts the
 * animation and effect. OnTime01 and OnTime02 then end the skill after a set time and set isJian01
 * or isJian02. OverlapSphere_Test sets isTrigger, which the first mode requires before any skill
 * can start.
 */
using UnityEngine;

public class Jian_Control_YH : MonoBehaviour
{
    private Animator anim;

    public GameObject ef_jian_atk01;
    public GameObject ef_jian_atk02;

    public GameObject HP;


    /// <summary>
    /// Shared by OnTime01 and OnTime02 and only ever incremented, so the "first call" reset of time
    /// inside them happens once per component.
    /// </summary>
    int Counter = 0;
    /// <summary>
    /// time measures how long the running skill has lasted, and m_time decides when a skill may
    /// start. Both advance by deltaTime divided by speed, so a speed of 2 halves their rate.
    /// </summary>
    float time = 0;
    float m_time = 0;
    /// <summary>
    /// Set by OverlapSphere_Test and cleared only on death, so once armed it stays armed.
    /// </summary>
    bool isTrigger = false;

    public static bool isJian { get; set; }
    float speed = 1;


    public static bool isJian01 { get; set; }
    public static bool isJian02 { get; set; }

    bool isSkill01 = false;
    bool isSkill02 = false;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        ef_jian_atk01.SetActive(false);
        ef_jian_atk02.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (isJian)
        {
            // Reads isJian as the branch below left it on the previous frame, so the scan runs
            // only after a frame in the first mode with the collider enabled.
            OverlapSphere_Test(this.transform, 1800);
        }
        if (OnTime_YH.isZD_ZS == false)
        {
            HP.SetActive(false);
        }
        else if (collider.enabled == false)
        {
            isJian = false;
            HP.SetActive(false);
        }
        else
        {
            isJian = true;
            HP.SetActive(true);
        }



        if (OnTime_YH.isZD_ZS == true)
        {
            // While isTimePK stays true, both timers are zeroed every frame before deltaTime is
            // added.
            if (PK_HP_YH.isTimePK == true)
            {
                time = 0;
                m_time = 0;
            }
            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;
            if (isTrigger == true && Text.isOne == true && Text.isTwo == true)
            {


                // SkillFour in (30, 36] picks skill 1, and above 36 picks skill 2. Clearing
                // Text.isskill04 on start blocks a second start until it is set true again.
                if (Text.SkillFour <= 36f && Text.SkillFour > 30f && PK_HP_YH.isSiWang == false && Text.isskill04 == true)
                {
                    // m_time cycles: past 6.5 it is zeroed, and a start is taken only while it is
                    // at most 0.3. At m_time 3.0 nothing happens until it passes 6.5 and wraps.
                    if (m_time > 6.5f)
                    {
                        m_time = 0;
                    }
                    else if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill01", true);
                        ef_jian_atk01.SetActive(true);
                        isSkill01 = true;
                        Text.isskill04 = false;
                    }
                }
                else
                {
                    // Skill01 is a bool, so it drops as soon as the start condition fails, while
                    // the effect stays active until OnTime01 hides it.
                    anim.SetBool("Skill01", false);
                }
                if (isSkill01 == true)
                {
                    OnTime01();
                }
                if (Text.SkillFour > 36f && PK_HP_YH.isSiWang == false && Text.isskill04 == true)
                {

                    if (m_time > 5f)
                    {
                        m_time = 0;
                    }
                    else if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill02", true);
                        ef_jian_atk02.SetActive(true);
                        isSkill02 = true;
                        Text.isskill04 = false;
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
            // The same death check is repeated after the mode branches, so it also applies in the
            // second mode.
            if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing4 == true)
            {
                anim.SetBool("Dead", true);
                isTrigger = false;
            }




        }
        else if (OnTime_YH.isZD_ZS == false)
        {
            // In the second mode the timers are zeroed once on entry. isTimePK being false
            // triggers the reset, and it is then set true.
            if (PK_HP_YH.isTimePK == false)
            {
                time = 0;
                m_time = 0;
                PK_HP_YH.isTimePK = true;
            }
            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;


            // Here a start depends on Skill_ZS_YH.isSkill01 and XuanZhuan.m_isSkill instead of
            // SkillFour, isTrigger and the Text flags.
            if (Skill_ZS_YH.isSkill01 == true && XuanZhuan.m_isSkill)
            {
                if (m_time > 6.5f)
                {
                    m_time = 0;
                }
                else if (m_time <= 0.3f)
                {
                    anim.SetBool("Skill01", true);
                    ef_jian_atk01.SetActive(true);
                    isSkill01 = true;
                    Text.isskill04 = false;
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

            if (Skill_ZS_YH.isSkill02 == true && XuanZhuan.m_isSkill)
            {
                if (m_time > 5f)
                {
                    m_time = 0;
                }
                else if (m_time <= 0.3f)
                {
                    anim.SetBool("Skill02", true);
                    ef_jian_atk02.SetActive(true);
                    isSkill02 = true;
                    Text.isskill04 = false;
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

        if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing4 == true)
        {
            anim.SetBool("Dead", true);
            isTrigger = false;
        }
    }

    /// <summary>
    /// 持续时间 技能1
    /// </summary>
    void OnTime01()
    {
        // Called every frame while isSkill01 is true. The skill ends once time reaches 2.65, which
        // sets isJian01 and clears Skill_ZS_YH.isSkill01. If time is already 6.5 or more, it is
        // zeroed and the end is put off.
        Counter++;
        if (Counter <= 1)
        {
            time = 0;
        }


        if (time >= 6.5f)
        {
            time = 0;

            return;
        }
        if (time >= 2.65f && Counter > 1)
        {
            isJian01 = true;
            ef_jian_atk01.SetActive(false);
            isSkill01 = false;

            Skill_ZS_YH.isSkill01 = false;
        }

    }

    void OnTime02()
    {
        // Same as OnTime01, with a 1.65 end and a 5 wrap. Counter and time are shared, so a skill
        // started while the other runs sees the other's elapsed time.
        Counter++;
        if (Counter <= 1)
        {
            time = 0;
        }
        if (time >= 5f)
        {
            time = 0;

            return;
        }
        if (time >= 1.65f && Counter > 1)
        {
            isJian02 = true;
            ef_jian_atk02.SetActive(false);
            isSkill02 = false;

            Skill_ZS_YH.isSkill02 = false;
        }
    }

    void OverlapSphere_Test(Transform tra01, float radius01)
    {
        // Sets isTrigger when any collider within radius01 of tra01 has a tag other than JIAN or
        // Untagged. It never clears isTrigger.
        Collider[] colliders = Physics.OverlapSphere(tra01.position, radius01);
        if (colliders.Length > 0 && colliders[0] != null)
        {
            foreach (Collider c in colliders)
            {
                if (c.tag != "JIAN" && c.tag != "Untagged" && isJian == true)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
