/*
 * Drives one character's animation and skill effects in one of two modes, chosen each frame by
 * OnTime_YH.isZD_ZS. When that flag is true, skills fire once isTrigger is set by the overlap
 * test, depending on ranges of Text.SkillSix. When it is false, skills follow the Skill_ZS_YH and
 * XuanZhuan flags. OnTime01 and OnTime02 end a running effect after a delay measured on the time
 * field, and they publish isWu01 and isWu02 for other classes.
 */
using UnityEngine;

public class YingWU_Contral_YH : MonoBehaviour {
	public GameObject ef_qing_atk01;
	public GameObject ef_qing_atk02;
	public GameObject yingwu_idle;
	public GameObject yingwu_dead;
	public GameObject obj;
	Animation yingwuaAni;
	public GameObject HP;
	public static bool isWu {
		get;
		set;
	}
	public static bool isWu01 {
		get;
		set;
	}
	public static bool isWu02 {
		get;
		set;
	}
	// Use this for initialization
	void Start () {
		yingwuaAni = obj.GetComponent<Animation> ();
		ef_qing_atk01.SetActive (false);
		ef_qing_atk02.SetActive (false);
		yingwu_dead.SetActive (false);
	}
	/// <summary>
	/// OnTime01 and OnTime02 both increment Counter and nothing resets it, so only their very first
	/// call in this instance's life zeroes time.
	/// </summary>
	int Counter = 0;
	// Update is called once per frame
	void Update () {
		// isWu still holds last frame's collider state here, because it is set further down.
		if (isWu) {
			OverlapSphere_Test(this.transform,1800);
		}
		if (OnTime_YH.isZD_ZS == false) {
			HP.SetActive(false);
		}
		// HP ends the frame following the collider's state, except in the second mode, where it is
		// hidden again below.
		if (this.collider.enabled == false) {
			isWu = false;
			HP.SetActive(false);
		} else {
			isWu = true;
			HP.SetActive(true);
		}
		if (OnTime_YH.isZD_ZS == true) {
			// While PK_HP_YH.isTimePK is true, both timers go back to zero every frame in this
			// mode.
			if (PK_HP_YH.isTimePK == true) {
				time = 0f;
				m_time = 0f;
			}
			// With speed at 1, both timers count seconds.
			time += 1f / speed * Time.deltaTime;
			m_time += 1f / speed * Time.deltaTime;
			if (isTrigger == true && Text.isOne == true && Text.isTwo == true) {
				if (Text.SkillSix <= 56f && (Text.SkillSix > 50f) && PK_HP_YH.isSiWang == false && Text.isskill06 == true) {
					
					// A skill can start only while m_time is at most 0.3. After 3 s, m_time wraps
					// to 0 and the window opens again.
					if (m_time > 3f) {
						m_time = 0f;
					}else if(m_time <= 0.3f){
						yingwuaAni.Play ("attack");
						ef_qing_atk01.SetActive (true);
						isSkill01 = true;
						yingwu_idle.SetActive (false);
						Text.isskill06 = false;
					}
				}
				if (isSkill01 == true) {
					OnTime01 ();
				}
				if (Text.SkillSix > 56f && PK_HP_YH.isSiWang == false && Text.isskill06 == true) {
					if (m_time > 7f) {
						m_time = 0f;
					}else if(m_time <= 0.3f){
						yingwuaAni.Play ("stand");
						ef_qing_atk02.SetActive (true);
						isSkill02 = true;
						yingwu_idle.SetActive (false);
						Text.isskill06 = false;
					}
				}
				if (isSkill02 == true) {
					OnTime02 ();
				}
				if (PK_HP_YH.isSiWang == false && isSkill01 == false && isSkill02 == false) {
					yingwuaAni.Play ("idle");
					yingwu_idle.SetActive (true);

				}
			}
			// m_isSiWang is never set back to true, so the death animation plays at most once per
			// instance.
			if (PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing6 == true && m_isSiWang == true) {
				yingwuaAni.Play ("dead");
				yingwu_dead.SetActive (true);
				m_isSiWang = false;
				yingwu_idle.SetActive (false); 
				isTrigger = false;
			}
		} else if (OnTime_YH.isZD_ZS == false) {
			HP.SetActive(false);
		// Entering this mode zeroes the timers once and sets isTimePK, so later frames do not zero
		// them again.
		if (PK_HP_YH.isTimePK == false) {
			time = 0f;
			m_time = 0f;
			PK_HP_YH.isTimePK = true;
		}
		time += 1f / speed * Time.deltaTime;
		m_time += 1f / speed * Time.deltaTime;

		if (Skill_ZS_YH.isSkill01 == true && XuanZhuan.m_isSkill == true) {

						if (m_time > 3f) {
								m_time = 0f;
						} else if (m_time <= 0.3f) {
								
								yingwuaAni.Play ("attack");
								ef_qing_atk01.SetActive (true);
								isSkill01 = true;
								yingwu_idle.SetActive (false);
						}
				} else {
						yingwu_idle.SetActive (false);
				}
				if (isSkill01 == true) {
						OnTime01 ();
				}
				if (Skill_ZS_YH.isSkill02 == true && XuanZhuan.m_isSkill == true) {
						if (m_time > 7f) {
								m_time = 0f;
						} else if (m_time <= 0.3f) {
								
								yingwuaAni.Play ("stand");
								ef_qing_atk02.SetActive (true);
								isSkill02 = true;
								yingwu_idle.SetActive (false);
						}
				}
				if (Skill_ZS_YH.isSkill01 == false && Skill_ZS_YH.isSkill02 == false) {
						yingwuaAni.Play ("idle");
						yingwu_idle.SetActive (true);
				}
		
				if (isSkill02 == true) {
						OnTime02 ();
				}
		
		}
	}

	float speed = 1f;
	float time;
	float m_time;
	void OnTime01()
	{
		Counter ++;
		if (Counter<= 1) {
						time = 0f;
				}
		// The skill ends on the first frame where time is from 1.65 up to 3 s. Clearing isSkill01
		// stops Update from calling this method again.
		if (time >= 3f)
		{
			time = 0f;
		}
		else if (time >= 1.65f && Counter > 1)
		{
			isWu01 = true;
			ef_qing_atk01.SetActive(false);
			isSkill01 = false;
		} 
	}
	void OnTime02()
	{
		Counter ++;
		
		if (Counter <= 1) {
						time = 0f;
				}
		// The same rule as OnTime01 with a 4.6 to 7 s window. Both methods use the single time
		// field.
		if (time >= 7f)
		{
			time = 0f;
		}
		else if (time >= 4.6f && Counter > 1)
		{
			isWu02 = true;
			ef_qing_atk02.SetActive(false);
			isSkill02 = false;
		} 
	}

	bool isSkill01;
	bool isSkill02;
	bool m_isSiWang = true;
	bool isTrigger;
	void OverlapSphere_Test (Transform tra01, float radius01)
	{
		// Searches a sphere of radius 1800 world units around this transform.
		Collider[] hit = Physics.OverlapSphere (tra01.position,radius01);		
		if (hit.Length > 0 && hit [0] != null) {			
			foreach (Collider nearHit in hit) {
				// Any collider tagged neither YINGWU nor Untagged sets isTrigger. Only the death
				// branch in Update clears it.
				if((nearHit.tag != "YINGWU" && nearHit.tag != "Untagged" ) && isWu == true)
				{	
					isTrigger = true;
				}
			}					
		}
	}
}
