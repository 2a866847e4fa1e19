/*
 * Runs another character's two attack skills with the same two-mode scheme as the Qing controller,
 * but with its own thresholds. In the isZD_ZS mode, Text.SkillThree and Text.isskill03 choose the
 * skill once isTrigger is set. In the other mode, the Skill_ZS_YH flags with XuanZhuan.m_isSkill
 * choose it. Each skill shows its object plus the shared ef_quan_qilang effect. OnTime01 or
 * OnTime02 then runs every frame until the shared time counter reaches 1.65, hiding them and
 * raising isQuan01 or isQuan02. The death check runs at the end of every frame, whatever the mode.
 */
using UnityEngine;

public class Quan_Control_YH : MonoBehaviour
{
    private Animator anim;
    public GameObject quan01;
    public GameObject quan02;
    public GameObject ef_quan_qilang;
    public GameObject HP;

    /// <summary>
    /// Divides both timers' rate; at 1 they advance by exactly Time.deltaTime.
    /// </summary>
    private float speed = 1f;

    private float time;
    private bool isTime;

    /// <summary>
    /// Counts OnTime01 and OnTime02 calls together and is never reset, so only the first call of
    /// either zeroes time.
    /// </summary>
    private int Counter;
    /// <summary>
    /// Start gate: a skill begins only while m_time is at most 0.3 and wraps to 0 after 1.5 for
    /// Skill01 or 2.32 for Skill02.
    /// </summary>
    private float m_time;

    private bool isTrigger;
    private bool isSkill01;
    private bool isSkill02;

    public static bool isQuan
    {
        get;
        set;
    }

    public static bool isQuan01
    {
        get;
        set;
    }

    public static bool isQuan02
    {
        get;
        set;
    }

    // Use this for initialization
    private void Start()
    {
        anim = GetComponent<Animator>();
        quan01.SetActive(false);
        quan02.SetActive(false);
        ef_quan_qilang.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (isQuan)
        {
            // Scans a sphere of radius 1800 around this object each frame while isQuan is true.
            OverlapSphere_Test(transform, 1800);
        }

        if (!OnTime_YH.isZD_ZS)
        {
            HP.SetActive(false);
        }
        else
        {
            // In the isZD_ZS mode isQuan and the HP object mirror whether this collider is
            // enabled; in the other mode isQuan keeps its last value.
            if (!collider.enabled)
            {
                isQuan = false;
                HP.SetActive(false);
            }
            else
            {
                isQuan = true;
                HP.SetActive(true);
            }
        }

        if (OnTime_YH.isZD_ZS)
        {
            // While isTimePK stays true, both timers restart every frame, so m_time stays near one
            // frame's delta and inside the start window.
            if (PK_HP_YH.isTimePK)
            {
                time = 0f;
                m_time = 0;
            }
            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;

            if (isTrigger && Text.isOne && Text.isTwo)
            {
                // Example: SkillThree 23 picks Skill01, 30 picks Skill02, and 20 picks neither.
                // Clearing isskill03 on start makes the next frame fail this test, so the Skill01
                // bool drops back to false while quan01 stays shown until OnTime01.
                if ((Text.SkillThree <= 26 && Text.SkillThree > 20) && !PK_HP_YH.isSiWang && Text.isskill03)
                {
                    // The window test comes first here; m_time between 0.3 and 1.5 does nothing.
                    if (m_time <= 0.3f)
                    {
                        quan01.SetActive(true);
                        ef_quan_qilang.SetActive(true);
                        anim.SetBool("Skill01", true);
                        isSkill01 = true;
                        Text.isskill03 = false;
                    }
                    else if (m_time > 1.5f)
                    {
                        m_time = 0;
                    }
                }
                else
                {
                    anim.SetBool("Skill01", false);
                }

                if (isSkill01)
                {
                    OnTime01();
                }

                if (Text.SkillThree > 26 && !PK_HP_YH.isSiWang && Text.isskill03)
                {
                    if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill02", true);
                        ef_quan_qilang.SetActive(true);
                        quan02.SetActive(true);
                        isSkill02 = true;
                        Text.isskill03 = false;
                    }
                    else if (m_time > 2.32f)
                    {
                        m_time = 0;
                    }
                }
                else
                {
                    anim.SetBool("Skill02", false);
                }

                if (isSkill02)
                {
                    OnTime02();
                }
            }

            // Death needs both isSiWang and isPaiMing3; clearing isTrigger stops the skill block
            // on later frames.
            if (PK_HP_YH.isSiWang && PK_HP_YH.isPaiMing3)
            {
                anim.SetBool("Dead", true);
                isTrigger = false;
            }
        }
        else
        {
            if (!OnTime_YH.isZD_ZS)
            {
                // Resets both timers once on entering this mode and sets isTimePK so they run on
                // later frames.
                if (!PK_HP_YH.isTimePK)
                {
                    time = 0;
                    m_time = 0;
                    PK_HP_YH.isTimePK = true;
                }

                time += 1f / speed * Time.deltaTime;
                m_time += 1f / speed * Time.deltaTime;

                // Unlike the Qing controller, this mode also clears Text.isskill03 on start and
                // keeps the 0.3 window; the Skill_ZS_YH flag stays set until OnTime01 clears it.
                if (Skill_ZS_YH.isSkill01 && XuanZhuan.m_isSkill)
                {
                    if (m_time <= 0.3f)
                    {
                        quan01.SetActive(true);
                        ef_quan_qilang.SetActive(true);
                        anim.SetBool("Skill01", true);
                        isSkill01 = true;
                        Text.isskill03 = false;
                    }
                    else if (m_time > 1.5f)
                    {
                        m_time = 0;
                    }
                }
                else
                {
                    anim.SetBool("Skill01", false);
                }

                if (isSkill01)
                {
                    OnTime01();
                }

                if (Skill_ZS_YH.isSkill02 && XuanZhuan.m_isSkill)
                {
                    if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill02", true);
                        ef_quan_qilang.SetActive(true);
                        quan02.SetActive(true);
                        isSkill02 = true;
                        Text.isskill03 = false;
                    }
                    else if (m_time > 2.32f)
                    {
                        m_time = 0;
                    }
                }
                else
                {
                    anim.SetBool("Skill02", false);
                }

                if (isSkill02)
                {
                    OnTime02();
                }
            }
        }

        // Runs after both branches, so death also applies outside the isZD_ZS mode.
        if (PK_HP_YH.isSiWang && PK_HP_YH.isPaiMing3)
        {
            anim.SetBool("Dead", true);
            isTrigger = false;
        }
    }

    private void OnTime02()
    {
        Counter += 1;
        if (Counter <= 1)
        {
            time = 0;
        }

        // Update adds deltaTime before calling, so the skill normally ends on the first call with
        // time at 1.65 or more. A call already at 1.7 or more wraps time to 0 first.
        if (time >= 1.7f)
        {
            time = 0;
        }
        else if (time >= 1.65f && Counter > 1)
        {
            isQuan02 = true;
            quan02.SetActive(false);
            // ef_quan_qilang is shared, so ending Skill02 hides it even if Skill01 is still
            // running.
            ef_quan_qilang.SetActive(false);
            isSkill02 = false;
            Skill_ZS_YH.isSkill02 = false;
        }
    }

    /// <summary>
    /// This uses the same window as OnTime02, but ends Skill01 and hides quan01.
    /// </summary>
    private void OnTime01()
    {
        Counter += 1;
        if (Counter <= 1)
        {
            time = 0;
        }

        // Example: a skill started at time 0.1 normally ends about 1.55 s later, when time first
        // reaches 1.65.
        if (time >= 1.7f)
        {
            time = 0;
        }
        else if (time >= 1.65f && Counter > 1)
        {
            isQuan01 = true;
            quan01.SetActive(false);
            ef_quan_qilang.SetActive(false);
            isSkill01 = false;
            Skill_ZS_YH.isSkill01 = false;
        }
    }

    private void OverlapSphere_Test(Transform tra01, float radius01)
    {
        Collider[] colliders01 = Physics.OverlapSphere(tra01.position, radius01);
        if (colliders01.Length > 0 && colliders01[0] != null)
        {
            foreach (var collider01 in colliders01)
            {
                // Any collider in range tagged neither NV02 nor Untagged sets isTrigger; nothing
                // here clears it except death.
                if (collider01.tag != "NV02" && collider01.tag != "Untagged" && isQuan)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
