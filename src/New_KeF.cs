/*
 * Controls one character's two attacks, 1.5 s and 2 s long, using the same per-frame flags and
 * timers as the other fighter scripts. OverSphere looks for a collider with a tag other than Ke
 * within 1800 units and arms the fight. Update then follows skill presses in showcase mode, or
 * rolls a random attack after each 1 s idle spell in fight mode. Every finished attack clears
 * Skill_ZS_YH.isSkillKE, finished fight attacks raise isKe01 or isKe02, and isKe mirrors whether
 * the collider is enabled during the fight.
 */
using UnityEngine;

public class New_KeF : MonoBehaviour {
    public static bool isKe
    {
        get;
        set;
    }

    public static bool isKe01
    {
        get;
        set;
    }

    public static bool isKe02
    {
        get;
        set;
    }
    
    public static bool isKeS
    {
        get;
        set;
    }
    Animator anim;

    public GameObject ef_atk01;
    public GameObject ef_atk02;
   
    public GameObject HP;

    bool timePlus = false;
    float timeSkill = 0f;

    float randomSkill;
    bool isAtk01 = false;
    bool isAtk02 = false;

    bool timeRandom = false;
    bool isTrigger = false;
    float waitTime = 0f;
    float showCD = 0f;

    public AudioSource sound;
	void Start () {
        // isKe starts false, so the overlap check cannot arm the fight until the fight branch of
        // Update sees an enabled collider.
        isKe = false;
        anim = GetComponent<Animator>();
        ef_atk01.SetActive(false);
        ef_atk02.SetActive(false);
	}
	
	void Update () {

        // isTrigger is only ever set here, never cleared, in this class.
        OverSphere(transform, 1800f);

        if (timePlus)
        {

            timeSkill += Time.deltaTime;
            if (isAtk01)
            {
                anim.SetInteger("1or2", 1);
                ef_atk01.SetActive(true);
                // Resetting the parameter at 0.5 s keeps the attack from retriggering; the effect
                // runs until 1.5 s.
                if (timeSkill >= 0.5f)
                {
                    anim.SetInteger("1or2", 0);
                }
                if (timeSkill >= 1.5f)
                {
                    ef_atk01.SetActive(false);
                    isAtk01 = false;
                    timePlus = false;
                    timeSkill = 0f;
                    if (OnTime_YH.isZD_ZS)
                    {
                        isKe01 = true;
                    }
                    // Cleared in either mode, unlike isKe01, which needs fight mode.
                    Skill_ZS_YH.isSkillKE = false;
                }
            }
            if (isAtk02)
            {
                anim.SetInteger("1or2", 2);
                ef_atk02.SetActive(true);

                if (timeSkill >= 0.5f)
                {
                    anim.SetInteger("1or2", 0);
                }
                if (timeSkill >= 2f)
                {

                    ef_atk02.SetActive(false);
                    anim.SetInteger("1or2", 0);
                    isAtk02 = false;
                    timePlus = false;
                    timeSkill = 0f;
                    if (OnTime_YH.isZD_ZS)
                    {
                        isKe02 = true;
                    }
                    Skill_ZS_YH.isSkillKE = false;
                }
            }

        }
        if (OnTime_YH.isZD_ZS == false)
        {
            // The sound plays on each frame during the first 0.1 s of isKeS being true, and only
            // while isKe is false.
            if (isKe == false && isKeS == true)
            {
                waitTime += Time.deltaTime;
                if (waitTime <= 0.1f)
                {
                    sound.Play();
                }
            }
            if (isKeS == false)
            {
                waitTime = 0f;
            }
            HP.SetActive(false);
            // Both showcase attacks accept showCD up to 1.0 s. Because these trigger checks come
            // before the skill checks, an attack armed on this frame starts on the next one.
            if (isAtk01 && !isAtk02 && showCD != 0f && showCD <= 1.0f)
            {
                timePlus = true;
            }
            if (isAtk02 && !isAtk01 && showCD != 0f && showCD <= 1.0f)
            {
                timePlus = true;
            }
            if (Skill_ZS_YH.isSkill01 == true && XuanZhuan.m_isSkill == true && showCD == 0f)
            {
                showCD += Time.deltaTime;
                isAtk01 = true;
            }
            if (Skill_ZS_YH.isSkill02 == true && XuanZhuan.m_isSkill == true && showCD == 0f)
            {
                showCD += Time.deltaTime;
                isAtk02 = true;

            }
            // Releasing both skill flags resets showCD, so the next press can arm another attack.
            if (Skill_ZS_YH.isSkill01 == false && Skill_ZS_YH.isSkill02 == false)
            {
                showCD = 0f;
            }

        }
        else
        {
            // GetComponent runs on every frame, and the collider's enabled state decides isKe and
            // the health bar.
            if (GetComponent<Collider>().enabled == false)
            {
                isKe = false;
                HP.SetActive(false);
            }
            else
            {
                isKe = true;
                HP.SetActive(true);
            }
        }
        if (OnTime_YH.isZD_ZS == true && Fight_Start.isFight == true && isTrigger == true && Text.isOne == true && Text.isTwo == true)
        {
            if (timeRandom && !isAtk01 && !isAtk02)
            {
                waitTime += Time.deltaTime;
                // Example: after 1 s idle, a roll in [0,10] of 9.2 gives attack 2 and a roll of
                // 3.5 gives attack 1. A roll of exactly 0 resets waitTime and waits another
                // second.
                if (waitTime >= 1.0f)
                {
                    randomSkill = UnityEngine.Random.Range(0f, 10f);
                    if (randomSkill >= 7)
                    {
                        isAtk02 = true;
                        waitTime = 0f;
                        timeRandom = false;
                    }
                    if (randomSkill < 7 && randomSkill > 0)
                    {
                        isAtk01 = true;
                        waitTime = 0f;
                        timeRandom = false;
                    }
                    if (randomSkill == 0)
                    {
                        waitTime = 0f;
                    }
                }
            } 
            if (isAtk01 && !isAtk02)
            {
                timePlus = true;
                timeRandom = false;
            }
            if (isAtk02 && !isAtk01)
            {
                timePlus = true;
                timeRandom = false;
            }
            if (timePlus == false)
            {
                timeSkill = 0f;
            }
            if (timeRandom == false)
            {
                waitTime = 0f;
            }
            // No new roll starts after death, since isSiWang keeps timeRandom from being set.
            if (!isAtk01 && !isAtk02 && !PK_HP_YH.isSiWang)
            {
                timeRandom = true;
            }
        }
        // Acts only when isPaiMing7 is set along with isSiWang; it sets the dead animation flag
        // and clears all attack state.
        if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing7 == true)
        {
            anim.SetBool("dead", true);
            ef_atk01.SetActive(false);
            ef_atk02.SetActive(false);
            timePlus = false;
            isAtk01 = false;
            isAtk02 = false;
        }
	}
    void OverSphere(Transform tra01, float radius01)
    {
        Collider[] hitColliders = Physics.OverlapSphere(tra01.position, radius01);
        if (hitColliders != null && hitColliders.Length > 0)
        {
            foreach (Collider tempCol in hitColliders)
            {
                // Colliders tagged Ke or left untagged are skipped, and a match counts only while
                // isKe is true.
                if (tempCol.tag != "Ke" && tempCol.tag != "Untagged" && isKe == true)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
