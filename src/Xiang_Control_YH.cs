/*
 * Drives one character's two skill animations and effects each frame, and exposes static flags for
 * range and damage. Update first runs a sphere overlap that can latch isTrigger, then shows or
 * hides the health bar. It then branches on OnTime_YH.isZD_ZS: the combat branch gates skills on
 * Text fields and PK_HP_YH flags, and the other branch gates them on Skill_ZS_YH and XuanZhuan
 * flags. Both branches advance the shared timers time and m_time. OnTime01 and OnTime02 read time
 * and the shared Counter to end a running skill and raise isXiang01 or isXiang02.
 */
using UnityEngine;

public class Xiang_Control_YH : MonoBehaviour {
	private Animator anim;																					//获取动画组件
	public GameObject ef_qing_atk01;																		//技能特效
	public GameObject ef_qing_atk02;																		//技能特效
	public GameObject HP;																					//获取血条
	
	/// <summary>
	/// Shared by both OnTime methods and not reset by this class, so once either method has run,
	/// Counter stays above 1.
	/// </summary>
	private int Counter;																					//技能多次判断
	private float time;																						//技能计时
	private float m_time;																					//技能计时
	
	private bool isTrigger;																					//是否触发
	
	private bool isSkill01;																					//是否技能01
	private bool isSkill02;																					//是否技能02
	
	/// <summary>
	/// Divides deltaTime for both timers: at 1 they count real seconds, and at 2 they would count
	/// half as fast.
	/// </summary>
	private float speed =1f;																				//控制技能动画大小
	
	public static bool isXiang{set;get;}																	//是否在范围判断
	public static bool isXiang01{set;get;}																	//伤害判断01
	public static bool isXiang02{set;get;}																	//伤害判断02
	
	void  Start () 
	{
		anim = GetComponent<Animator>();																	//获取动画组件

		ef_qing_atk01.SetActive(false);																		//设置技能关闭
		ef_qing_atk02.SetActive(false);																		//设置技能关闭
	}
	
	void Update () 
	{
		// Checks a radius of 1800 world units around this object every frame.
		OverlapSphere_Test(transform, 1800f);																//实现范围检测
		
		if(OnTime_YH.isZD_ZS){
			if(!GetComponent<Collider>().enabled){															//如果没有碰撞器
				isXiang=false;																				//取消与鱼的战斗
				HP.SetActive(false);																		//设置血条关闭
			}else{
				isXiang=true;																				//继续与鱼战斗
				HP.SetActive(true);																			//设置血条开启
			}
		}else{
			HP.SetActive(false);																			//设置血条关闭
		}
		//(气)技能释放
		if(OnTime_YH.isZD_ZS){																				//斗龙
			// While isTimePK is true, the combat branch zeroes both timers every frame.
			if(PK_HP_YH.isTimePK){
				time=0;
				m_time = 0;
			}
			
			time += 1/ speed *Time.deltaTime;																//计时
			m_time += 1/ speed *Time.deltaTime;																//计时
			
			//当第一条鱼和第二条鱼死亡结束后开始攻击
			if(isTrigger&&Text.isOne&&Text.isTwo){
				//攻击方式一
				if(Text.SkillEight<=76&&Text.SkillEight>70&&!PK_HP_YH.isSiWang&&Text.isskill08){			//第八次攻击且在bf范围内即范围内且bf余量在70~76范围
					// m_time gives a start window: a skill can start only in the first 0.3 s. Past
					// 4.5 s, m_time wraps to 0 and opens a new window; for example, 4.52 becomes
					// 0.
					if(m_time>4.5f){																		//计算是否到达时间
						m_time=0;
					}else if(m_time<=0.3f){
						
						anim.SetBool("Skill01",true);														//设置Skill01动画为true
						ef_qing_atk01.SetActive(true);														//开启技能01效果
						isSkill01 = true;																	//技能是否01为true
						Text.isskill08 = false;																//第八次攻击在范围内
					}
				}else{
					anim.SetBool("Skill01",false);															//取消技能01动画
				}
				
				if(isSkill01){																				//第一次技能攻击
					OnTime01();																				//执行OnTime01();
				}			
				
				//攻击方式二
				if(Text.SkillEight>76&&!PK_HP_YH.isSiWang&&Text.isskill08){									//大于76时攻击
					if(m_time>2.2f){																		//计算是否到达时间
						m_time=0;
					}else if(m_time<=0.3f){
						anim.SetBool("Skill02",true);														//设置Skill02为true
						ef_qing_atk02.SetActive(true);														//开启技能02效果
						isSkill02 = true;																	//技能是否02为true
						Text.isskill08 = false;																//第八次攻击在范围内
					}
				}else{
					anim.SetBool("Skill02",false);															//取消技能02动画
				}
				
				if(isSkill02){																				//第二次技能攻击
					OnTime02();																				//执行OnTime02();
				}
				
				
			}
			
			//游戏结束死亡动画
			if(PK_HP_YH.isSiWang && PK_HP_YH.isPaiMing8){													//当游戏结束且排名到达第8时执行死亡动画
				anim.SetBool("dead",true);																	//播放死亡动画
				isTrigger = false;																			//取消与鱼战斗
			}
		}else if(!OnTime_YH.isZD_ZS){																		//非斗龙
			// Resets the timers once when entering this branch, then sets isTimePK so this reset
			// does not repeat.
			if(!PK_HP_YH.isTimePK){
				time=0;
				m_time = 0;
				PK_HP_YH.isTimePK = true;
			}
			
			time += 1/ speed *Time.deltaTime;																//计时
			m_time += 1/ speed *Time.deltaTime;																//计时
			
			if(Skill_ZS_YH.isSkill01&&XuanZhuan.m_isSkill){													//第一个技能
				if(m_time>4.5f){																			//计算是否到达时间
					m_time=0;
				}else if(m_time<=0.1f){
					anim.SetBool("Skill01",true);															//设置Skill01为true
					ef_qing_atk01.SetActive(true);															//开启第一个技能
					isSkill01 = true;																		//技能是否01为true
				}
			}else{
				anim.SetBool("Skill01",false);																//取消第一个技能动画
			}
			
			if(isSkill01){																					//第一次技能攻击
				OnTime01();																					//执行OnTime01();
			}			
			
			if(Skill_ZS_YH.isSkill02&&XuanZhuan.m_isSkill){													//第二个技能
				anim.SetBool("Skill02",true);															//设置Skill02为true
				if(m_time>2.2f){																		//计算是否到达时间
					m_time=0;
				}else if(m_time<=0.1f){
					anim.SetBool("Skill02",true);															//设置Skill02为true
					ef_qing_atk02.SetActive(true);															//开启第二个技能
					isSkill02 = true;																		//技能是否02为true
				}
			}else{
				anim.SetBool("Skill02",false);																//取消第二个技能动画
			}
			
			if(isSkill02){																					//第二次技能攻击
				OnTime02();																					//执行OnTime02();
			}
		}
	}
	
	//技能01播放时间
	void OnTime01(){
		Counter++;																							//累加
		
		// Only the first call ever reaches this reset, because Counter keeps growing.
		if(Counter <= 1){
			time = 0;
		}
		
		// On later calls, a time from 3.3 up to below 4.5 ends the skill; for example, 3.31 sets
		// isXiang01, hides the effect and stops further OnTime01 calls. At 4.5 or more, time wraps
		// to 0 and the skill runs another cycle.
		if(time >= 4.5f){																					//计算是否到达时间
			time=0;
		}else if(time>= 3.3f && Counter >1){																//在持续时间到达前取消技能执行
			isXiang01 = true;																				//开启伤害判断
			isSkill01 = false;																				//技能是否01为false
			ef_qing_atk01.SetActive(false);																	//停止第一个技能
			
			Skill_ZS_YH.isSkill01 = false;																	//停止槽满的脚本动作，避免同步
		}
	}
	
	//技能02播放时间
	void OnTime02(){
		Counter++;																							//累加
		
		if(Counter <= 1){
			time = 0;
		}
		
		// Skill 2 ends only while time is in [1.65, 1.8). If a long frame jumps time past 1.8, it
		// wraps to 0 and the skill keeps playing.
		if(time >= 1.8f){																					//计算是否到达时间
			time=0;
		}else if(time>= 1.65f && Counter >1){																//在持续时间到达前取消技能执行
			isXiang02 = true;
			ef_qing_atk02.SetActive(false);																	//停止第二个技能
			isSkill02 = false;																				//技能是否02为false
			
			Skill_ZS_YH.isSkill02 = false;																	//停止槽满的脚本动作，避免同步
		}
	}
	
	//范围检测
	void OverlapSphere_Test(Transform tra01,float radius01){
		
		Collider[] colliders = Physics.OverlapSphere(tra01.position, radius01);	
		
		if(colliders.Length>0 && colliders[0] != null){
			foreach(Collider hit in colliders){
				// isTrigger is only set here and only when isXiang is already true; it goes false
				// only when the death animation starts.
				if(hit.tag != "Xiang"&& hit.tag != "Untagged" && isXiang ){
					isTrigger = true;
				}
			}
		}
	}
}
