/*
 * Each frame runs one fighter's skill timer and chooses skills in one of two modes set by
 * OnTime_YH.isZD_ZS. Display mode starts a single run per Skill_ZS_YH press while
 * XuanZhuan.m_isSkill is true. Fight mode, once isTrigger and the Fight_Start and Text flags hold,
 * draws skill 1 or 2 at random 1.2 s after the fighter goes idle. The timer plays the chosen
 * animation and effect for 1.5 s or 2.0 s and then raises isYan01 or isYan02. The death check at
 * the end of Update cancels any run.
 */
using UnityEngine;

public class New_YanFight : MonoBehaviour {

	/// <summary>
	/// Start sets this false; fight mode ties it to whether the collider is enabled. OverSphere
	/// only sets isTrigger while it is true.
	/// </summary>
	public static bool isYan{
		get;set;
	}
	/// <summary>
	/// Raised when skill 1 completes in fight mode; this class never resets it.
	/// </summary>
	public static bool isYan01{
		get;set;
	}
	public static bool isYan02{
		get;set;
	}
	public static bool isYanS{
		get;set;
	}

	/// <summary>
	/// Public, but Start replaces it with this object's own Animator, so an Inspector value does
	/// not last.
	/// </summary>
	public Animator anim;
	public GameObject ef_atk01,ef_atk02;
	public GameObject HP;
	public AudioSource sound;
	
	private bool timePlus = false;//是否运行技能序列帧动画计时器,默认设为false
	private bool isAtk01,isAtk02;//是否释放技能，默认设置为false
	/// <summary>
	/// True while fight mode waits toward the next random draw.
	/// </summary>
	private bool timeRandom = false;
	/// <summary>
	/// Latches true once OverSphere finds a collider tagged neither NV nor Untagged.
	/// </summary>
	private bool isTrigger = false;
	/// <summary>
	/// Shared between the display sound window and the fight-mode draw wait.
	/// </summary>
	private float waitTime = 0;
	private float timeSkill = 0;//序列帧动画计时
	private float randomSkill = 0;//随机的技能数值
	/// <summary>
	/// Zero lets a display-mode request through. The request frame makes it nonzero, and only
	/// releasing both Skill_ZS_YH flags zeroes it.
	/// </summary>
	private float showCD = 0;//资源技能的CD时间

	// Use this for initialization
	void Start () {
		isYan = false;
		anim = GetComponent<Animator> ();
		ef_atk01.SetActive(false);
		ef_atk02.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		// Reads isYan as it was left by the previous frame, because the mode branch updates it
		// later.
		OverSphere (transform,1800);
		if(timePlus == true){
			timeSkill += Time.deltaTime;
			if(isAtk01 == true){//如果释放技能1
				anim.SetInteger ("1or2",1);//技能1
				ef_atk01.SetActive(true);//动画组件激活状态
				// After 0.5 s each frame writes 1 and then 0, so "1or2" rests at 0.
				if(timeSkill >=0.5f){//等待技能1动画播放
					anim.SetInteger("1or2",0);//技能动画状态归零
				}
				if(timeSkill >=1.5f){//技能1播放完成
					isAtk01 = false;//释放技能1设为false
					ef_atk01.SetActive(false);//动画组件设为非激活状态
					timePlus = false;//停止动画计时
					timeSkill = 0;//动画帧计时归零
					//麻烦判定2：战斗系统运行且技能触发才能启用
					if(OnTime_YH.isZD_ZS == true){
						isYan01 = true;
					}
				}
			}
			if(isAtk02 == true){//如果释放的技能2
				anim.SetInteger ("1or2",2);//技能2
				ef_atk02.SetActive(true);//动画组件激活状态
				if(timeSkill >=0.5f){//等待技能2动画播放0.5f
					anim.SetInteger("1or2",0);
				}
				if(timeSkill >=2.0f){//技能播放完成2
					ef_atk02.SetActive(false);
					anim.SetInteger("1or2",0);
					isAtk02 = false;
					timePlus = false;
					timeSkill = 0;
					//麻烦判定2：战斗系统运行且技能触发才能启用
					if(OnTime_YH.isZD_ZS == true){
						isYan02 = true;
					}
				}
			}
		}

		//不战斗模式的时候角色进行技能播放
		if(OnTime_YH.isZD_ZS == false){
			// The sound starts only on the first frames, within 0.1 s, of isYanS being true.
			if(isYan == false && isYanS == true){
				waitTime += Time.deltaTime;
				if(waitTime <= 0.1f){
					sound.Play();
				}
			}
			if(isYanS == false){
				waitTime = 0;
			}
			HP.SetActive(false);
			// Checked before the request below, so the timer starts the frame after the request
			// sets showCD to that frame's deltaTime.
			if(isAtk01 == true && isAtk02 == false){
				if(showCD != 0f && showCD <= 1f){
					timePlus = true;
				}
			}
			if(isAtk02 == true && isAtk01 == false){
				if(showCD != 0f && showCD <= 1f){
					timePlus = true;
				}
			}
			// If both skill flags arrive together, skill 1 is chosen and skill 2 is skipped
			// because showCD is no longer 0.
			if(Skill_ZS_YH.isSkill01 == true && XuanZhuan.m_isSkill == true && showCD == 0f){
				showCD += Time.deltaTime;
				isAtk01 = true;
			}
			if(Skill_ZS_YH.isSkill02 == true && XuanZhuan.m_isSkill == true && showCD == 0f){
				showCD += Time.deltaTime;
				isAtk02 = true;
			}
			if(Skill_ZS_YH.isSkill01 == false && Skill_ZS_YH.isSkill02 == false){
				showCD = 0f;
			}
		}
		//对攻击检测的障碍物实施触发
		else if(collider.enabled == false){
			isYan = false;
			HP.SetActive(false);
		}
		else{
			isYan = true;
			HP.SetActive(true);
		}

		//战斗模式中的角色开启
		if(OnTime_YH.isZD_ZS == true && Fight_Start.isFight == true && isTrigger == true && Text.isOne == true && Text.isTwo == true){
			if(timeRandom == true && isAtk01 == false && isAtk02 == false){//计时判断的辅助判定compile，不进入计时流程
				//铭记FixedUpdate与Update的计时差异
				//使用Time.deltaTime将秒换算成帧数值
				waitTime += Time.deltaTime;
				if(waitTime >= 1.2f){//1.2秒随机1次，在此时间内，距离判定没有完成，则无法选择技能帧。
					// The range includes 0 and 10. A value of 7 or more picks skill 2 and (0,7)
					// picks skill 1; exactly 0 repeats the 1.2 s wait.
					randomSkill = Random.Range(0f,10f);
					if(randomSkill >= 7){//技能序列2
						isAtk02 = true;
						waitTime = 0;
						timeRandom = false;
					}
					if(randomSkill < 7 && randomSkill > 0){
						isAtk01 = true;//技能序列1
						waitTime = 0;
						timeRandom = false;
					}
					if(randomSkill == 0){//随机技能数值不够大，无法进入战斗流程
						waitTime = 0;
					}
				}
			}
			// Starts the timer in the same frame as the draw.
			if(isAtk01 == true && isAtk02 == false){
				timePlus = true;//激活技能计时器
				timeRandom = false;
			}
			if(isAtk02 == true && isAtk01 == false){
				timePlus = true;//激活技能计时器
				timeRandom = false;
			}
			if(timePlus == false){
				timeSkill = 0;//需要从原点的动画开始
			}
			if(timeRandom == false){
				waitTime = 0;//技能序列不需要等待时间
			}
			// Re-arms the draw once both skills are idle and the fighter is alive.
			if(isAtk01 == false && isAtk02 == false && PK_HP_YH.isSiWang == false){
				timeRandom = true;
			}
		}
		//关于初始状态播放的动画
		if(PK_HP_YH.isSiWang == true && PK_HP_YH.isPaiMing1 == true){
			anim.SetBool("dead",true);
			ef_atk01.SetActive(false);
			ef_atk02.SetActive(false);
			timePlus = false;
			isAtk01 = false;
			isAtk02 = false;
		}
	}

	/// <summary>
	/// Sets isTrigger when isYan is true and any collider within radius01 has a tag other than NV
	/// or Untagged.
	/// </summary>
	void OverSphere(Transform tra01, float radius01){
		Collider[] other = Physics.OverlapSphere(tra01.position, radius01);
		if(other != null && other.Length > 0){
			foreach(var ot in other){
				if(ot.tag != "NV" && ot.tag != "Untagged" && isYan == true){
					isTrigger = true;
				}
			}
		}
	}
}
