/*
 * Runs the same two-attack timer scheme as the other fighter scripts for one character, with
 * attacks of 1.75 s and 2 s. In showcase mode (OnTime_YH.isZD_ZS false), skill presses start
 * attacks and isHaiS triggers a short sound. In fight mode, gated by Ontrigger.islaji rather than
 * a local overlap check, an idle timer of 1.2 s rolls a random attack. Finished fight attacks
 * raise isHai01 or isHai02, and death also shows a separate effect.
 */
using UnityEngine;

public class New_HaiFight : MonoBehaviour {
    public static bool isHai01
    {
        get;
        set;
    }

    public static bool isHai02
    {
        get;
        set;
    }
  
    public static bool isHaiS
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
    float waitTime = 0f;
    float showCD = 0f;

    public AudioSource sound;
    public GameObject ef_dead;
	void Start () {
        anim = GetComponent<Animator>();
        ef_atk01.SetActive(false);
        ef_atk02.SetActive(false);
        ef_dead.SetActive(false);
	}
	
	void Update () {
        if (timePlus)
        {
            timeSkill += Time.deltaTime;
            if (isAtk01)
            {

                anim.SetInteger("1or2", 1);
                ef_atk01.SetActive(true);
                // After 0.5 s the animator parameter returns to 0 so the attack animation plays
                // once; the effect stays on until 1.75 s.
                if (timeSkill >= 0.5f)
                {
                    anim.SetInteger("1or2", 0);
                }
                if (timeSkill >= 1.75f)
                {
                    ef_atk01.SetActive(false);
                    isAtk01 = false;
                    timePlus = false;
                    timeSkill = 0f;
                    // isHai01 is set only if the attack ends while fight mode is on.
                    if (OnTime_YH.isZD_ZS)
                    {
                        isHai01 = true;
                    }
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
                        isHai02 = true;
                    }
                   
                }

            }
        }

        if (OnTime_YH.isZD_ZS == false)
        {
            // Only isHaiS is checked here, so the sound window starts again each time isHaiS goes
            // false and then true. sound.Play is called on every frame during the first 0.1 s.
            if (isHaiS == true)
            {
                waitTime += Time.deltaTime;
                if (waitTime <= 0.1f)
                {
                    sound.Play();
                }
            }
            if (isHaiS == false)
            {
                waitTime = 0f;
            }
            if (isAtk01 && !isAtk02 && showCD != 0f && showCD <= 1.0f)
            {
                timePlus = true;
            }
            // Attack 2 starts here only when showCD is at most 0.5 s, while attack 1 allows up to
            // 1.0 s.
            if (isAtk02 && !isAtk01 && showCD != 0f && showCD <= 0.5f)
            {
                timePlus = true;
            }
            // With showCD at 0, the first accepted press sets it to one frame's time and arms the
            // attack. The checks above then start the timer on the next frame.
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
            if (Skill_ZS_YH.isSkill01 == false && Skill_ZS_YH.isSkill02 == false)
            {
                showCD = 0f;
            }

        }
        // Fight mode needs the fight started, Ontrigger.islaji, and both Text flags. This branch
        // does not touch the health bar or any presence flag.
        if (OnTime_YH.isZD_ZS == true && Fight_Start.isFight == true && Ontrigger.islaji == true && Text.isOne == true && Text.isTwo == true)
        {
            if (timeRandom && !isAtk01 && !isAtk02)
            {
                waitTime += Time.deltaTime;
                // Example: at 60 frames a second, about 72 idle frames pass before a roll. A roll
                // of 7 or more gives attack 2, a roll between 0 and 7 gives attack 1, and exactly
                // 0 waits again.
                if (waitTime >= 1.2f)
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
            // Holds waitTime at 0 while an attack runs, so the next idle wait starts from zero.
            if (timeRandom == false)
            {
                waitTime = 0f;
            }
            if (!isAtk01 && !isAtk02 && !PK_HP_YH.isSiWang)
            {
                timeRandom = true;
            }
        }
        // Besides stopping attacks, death turns on ef_dead, which Start hid.
        if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing2 == true)
        {
            anim.SetBool("dead", true);
            ef_atk01.SetActive(false);
            ef_atk02.SetActive(false);
            timePlus = false;
            ef_dead.SetActive(true);
            isAtk01 = false;
            isAtk02 = false;
        }
	}
}
