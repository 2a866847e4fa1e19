/*
 * Drives one character's two attacks and its death in two modes, a skill showcase and a fight,
 * with OnTime_YH.isZD_ZS choosing the mode on each frame. An attack starts when isAtk01 or isAtk02
 * is set; timePlus then runs timeSkill, which plays the animation and effect and ends the attack
 * after a fixed time. In showcase mode skill presses start attacks. In fight mode, once OverSphere
 * has found an opponent, an idle timer rolls a random attack every two seconds. Public static
 * flags expose the character's presence and its finished fight attacks.
 */
using UnityEngine;

public class New_FanFight : MonoBehaviour {

    public static bool isJianS
    {
        get;
        set;
    }
    public static bool isJian
    {
        get;
        set;
    }
    public static bool isJian01
    {
        get;
        set;
    }

    public static bool isJian02
    {
        get;
        set;
    }
   
    Animator anim;

    public GameObject ef_atk01;
    public GameObject ef_atk02;
    public GameObject HP;

    /// <summary>
    /// timePlus runs the attack timer timeSkill. timeRandom runs the idle timer waitTime, which in
    /// showcase mode also times the sound window.
    /// </summary>
    bool timePlus = false;
    float timeSkill = 0f;

  
    float randomSkill;
    bool isAtk01 = false;
    bool isAtk02 = false;

    bool timeRandom = false;
    bool isTrigger = false;
    float waitTime = 0f;
    /// <summary>
    /// Becomes nonzero once a showcase skill press is accepted, and blocks a second start until
    /// both skill flags are false.
    /// </summary>
    float showCD = 0f;

    public AudioSource sound;
	void Start () {
        isJian = false;
        anim = GetComponent<Animator>();
        ef_atk01.SetActive(false);
        ef_atk02.SetActive(false);
	}
	
	void Update () {

            // Runs on every frame but can only set isTrigger. Once an opponent has been seen, the
            // fight stays armed for this object.
            OverSphere(transform, 1800f);
		
        if (timePlus)
        {
            timeSkill += Time.deltaTime;

            if (isAtk01)
            {
                anim.SetInteger("1or2", 1);
                ef_atk01.SetActive(true);
                // Setting the parameter back to 0 after 0.5 s keeps the animation from restarting,
                // while the effect plays on until 2.5 s.
                if (timeSkill >= 0.5f)
                {
                    anim.SetInteger("1or2", 0);
                }
                if (timeSkill >= 2.5f)
                {
                    ef_atk01.SetActive(false);
                    isAtk01 = false;
                    timePlus = false;
                    timeSkill = 0f;
                    // isJian01 is raised only for attacks that finish while fight mode is on.
                    if (OnTime_YH.isZD_ZS)
                    {
                        isJian01 = true;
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
                if (timeSkill >= 3.5f)
                {

                    ef_atk02.SetActive(false);
                    anim.SetInteger("1or2", 0);
                    isAtk02 = false;
                    timePlus = false;
                    timeSkill = 0f;
                    if (OnTime_YH.isZD_ZS)
                    {
                        isJian02 = true;
                    }
                   
                }
            }
        }

        if (OnTime_YH.isZD_ZS==false)
        {
            HP.SetActive(false);
            // sound.Play is called on each frame during the first 0.1 s after isJianS turns true,
            // as long as isJian is false.
            if (isJian == false && isJianS == true)
            {
                waitTime += Time.deltaTime;
                if (waitTime <= 0.1f)
                {

                    sound.Play();
                }
            }
            if (isJianS==false)
            {
                waitTime = 0f;
            }
            // These checks run before the skill flags are read below, so an attack armed on this
            // frame starts its timer on the next frame. showCD then holds that first frame time,
            // for example 0.016.
            if (isAtk01 && !isAtk02 && showCD != 0f && showCD <= 1.0f)
            {
                timePlus = true;
            }
            if (isAtk02 && !isAtk01 && showCD != 0f && showCD <= 1.0f)
                {
                    timePlus = true;
                }
            // The showCD == 0 test lets only one skill press through until both skill flags are
            // false again.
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
        else
        {
            // In fight mode, isJian and the health bar follow whether this object's collider is
            // enabled.
            if (GetComponent<Collider>().enabled ==false)
            {
                isJian = false;
                HP.SetActive(false);
            }
            else
            {
                isJian = true;
                HP.SetActive(true);
            }
        }
        if (OnTime_YH.isZD_ZS == true && Fight_Start.isFight == true && isTrigger ==true && Text.isOne == true && Text.isTwo == true)
        {
            if (timeRandom && !isAtk01 && !isAtk02)
            {
                waitTime += Time.deltaTime;
                // Example: after 2 s idle, a roll of 8.3 picks attack 2 and a roll of 4.1 picks
                // attack 1, so about 30% of rolls choose attack 2. Float Random.Range can return
                // exactly 0, which only restarts the wait.
                if (waitTime >= 2.0f)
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
            // A new idle wait begins only when no attack is running and PK_HP_YH.isSiWang is
            // false.
            if (!isAtk01 && !isAtk02 && !PK_HP_YH.isSiWang)
            {
                timeRandom = true;
            }
        }
        // Death turns off both effects and clears all attack state, leaving the animator's dead
        // flag set.
        if (PK_HP_YH.isSiWang==true && PK_HP_YH.isPaiMing4 == true)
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
        // Colliders tagged JIAN or left untagged are ignored. Any other tag within 1800 units
        // counts as an opponent, but only while isJian is true.
        Collider[] hitColliders = Physics.OverlapSphere(tra01.position, radius01);
        if (hitColliders != null && hitColliders.Length > 0)
        {
            foreach (Collider tempCol in hitColliders)
            {
                if (tempCol.tag != "JIAN" && tempCol.tag != "Untagged" && isJian == true)
                {
                    isTrigger = true;
                }
            }
        }
    }
}
