/*
 * Drives one character's two attack skills, choosing a mode each frame from OnTime_YH.isZD_ZS. In
 * the isZD_ZS mode a skill needs isTrigger, set by OnTriggerEnter or by the range scan in
 * OverlapSphere_Test, and Text.SkillFive picks which skill fires. In the other mode the
 * Skill_ZS_YH flags together with XuanZhuan.m_isSkill pick it. Update starts a skill only inside a
 * short m_time window, then calls OnTime01 or OnTime02 every frame until the shared time counter
 * reaches 1.65, when the effect is hidden and isQing01 or isQing02 is raised.
 */
using UnityEngine;

public class Qing_Control_YH : MonoBehaviour
{
    private Animator anim;
    public GameObject ef_qing_atk01;
    public GameObject ef_qing_atk02;
    public GameObject HP;

    /// <summary>
    /// Divides both timers' rate; at 1 they advance by exactly Time.deltaTime.
    /// </summary>
    private float speed = 1f;

    /// <summary>
    /// Shared by OnTime01 and OnTime02 and never reset, so only the very first call of either
    /// method zeroes time.
    /// </summary>
    private int Counter;
    private float time;
    /// <summary>
    /// Gates skill starts: a skill begins only while m_time is at most the start window, and m_time
    /// wraps to 0 once it passes the skill's cycle, reopening the window.
    /// </summary>
    private float m_time;

    /// <summary>
    /// Cleared only on death; the isZD_ZS skill block needs it.
    /// </summary>
    private bool isTrigger;
    private bool isSkill01;
    private bool isSkill02;

    public static bool isQing
    {
        get;
        set;
    }

    public static bool isQing01
    {
        get;
        set;
    }

    public static bool isQing02
    {
        get;
        set;
    }

    // Use this for initialization
    private void Start()
    {
        anim = GetComponent<Animator>();
        ef_qing_atk01.SetActive(false);
        ef_qing_atk02.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (isQing)
        {
            OverlapSphere_Test(transform, 1800);
        }

        if (!OnTime_YH.isZD_ZS)
        {
            HP.SetActive(false);
        }
        else
        {
            // In the isZD_ZS mode isQing and the HP object follow whether this collider is
            // enabled; in the other mode isQing keeps its last value.
            if (!collider.enabled)
            {
                isQing = false;
                HP.SetActive(false);
            }
            else
            {
                isQing = true;
                HP.SetActive(true);
            }
        }

        if (OnTime_YH.isZD_ZS)
        {
            // While isTimePK stays true, both timers restart every frame, so m_time stays near one
            // frame's delta, inside the 0.3 window.
            if (PK_HP_YH.isTimePK)
            {
                time = 0;
                m_time = 0;
            }

            time += 1f / speed * Time.deltaTime;
            m_time += 1f / speed * Time.deltaTime;

            if (isTrigger && Text.isOne && Text.isTwo)
            {
                // Example: SkillFive 43 picks Skill01, 50 picks Skill02, and 40 picks neither.
                // Starting clears isskill05, so on the next frame this test fails and the else
                // sets the Skill01 bool back to false, while the effect stays until OnTime01 ends
                // it.
                if ((Text.SkillFive <= 46 && Text.SkillFive > 40) && !PK_HP_YH.isSiWang && Text.isskill05)
                {
                    if (m_time > 3)
                    {
                        m_time = 0;
                    }
                    else if (m_time <= 0.3f)
                    {
                        anim.SetBool("Skill01", true);
                        ef_qing_atk01.SetActive(true);
                        isSkill01 = true;
                        Text.isskill05 = false;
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

                if (Text.SkillFive > 46 && !PK_HP_YH.isSiWang && Text.isskill05)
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
                        Text.isskill05 = false;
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

            // Death needs both flags; clearing isTrigger stops the skill block on later frames.
            if (PK_HP_YH.isSiWang && PK_HP_YH.isPaiMing5)
            {
                anim.SetBool("dead", true);
                isTrigger = false;
            }
        }
        else
        {
            if (!OnTime_YH.isZD_ZS)
            {
                // Resets both timers once on entering this mode and sets isTimePK, so later frames
                // let them run.
                if (!PK_HP_YH.isTimePK)
                {
                    time = 0;
                    m_time = 0;
                    PK_HP_YH.isTimePK = true;
                }
                time += 1f / speed * Time.deltaTime;
                m_time += 1f / speed * Time.deltaTime;

                // Here the start window is 0.1 and Text.isskill05 is left alone; the Skill_ZS_YH
                // flag stays set until OnTime01 clears it.
                if (Skill_ZS_YH.isSkill01 && XuanZhuan.m_isSkill)
                {
                    if (m_time > 3)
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

                if (isSkill01)
                {
                    OnTime01();
                }

                if (Skill_ZS_YH.isSkill02 && XuanZhuan.m_isSkill)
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

                if (isSkill02)
                {
                    OnTime02();
                }
            }
        }
    }

    private void OnTime01()
    {
        Counter += 1;
        if (Counter <= 1)
        {
            time = 0;
        }

        // Update adds deltaTime before calling, so the skill ends on the first call with time at
        // 1.65 or more; a call already at 3 or more wraps time to 0 first.
        if (time >= 3)
        {
            time = 0;
        }
        else if (time >= 1.65f && Counter > 1)
        {
            isSkill01 = false;
            isQing01 = true;
            ef_qing_atk01.SetActive(false);
            Skill_ZS_YH.isSkill01 = false;
        }
    }

    private void OnTime02()
    {
        // Same as OnTime01 with a 1.8 wrap; because both share time, one method's wrap can reset
        // the count the other is measuring.
        Counter += 1;
        if (Counter <= 1)
        {
            time = 0;
        }

        if (time >= 1.8f)
        {
            time = 0;
        }
        else if (time >= 1.65f && Counter > 1)
        {
            isQing02 = true;
            ef_qing_atk02.SetActive(false);
            isSkill02 = false;
            Skill_ZS_YH.isSkill02 = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Contacts with Untagged objects are ignored; any other tag sets isTrigger.
        if (other.gameObject.tag.Equals("Untagged"))
        {
            return;
        }

        isTrigger = true;
    }

    private void OverlapSphere_Test(Transform tra01, float radius01)
    {
        Collider[] colliders01 = Physics.OverlapSphere(tra01.position, radius01);
        if (colliders01.Length > 0 && colliders01[0] != null)
        {
            foreach (var collider01 in colliders01)
            {
                // Any collider in the sphere tagged neither Qing nor Untagged sets isTrigger.
                if (collider01.tag != "Qing" && collider01.tag != "Untagged" && isQing)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
