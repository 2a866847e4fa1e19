/*
 * Turns a tagged model around the world vertical axis from mouse or touch drags, and records which
 * character model entered its trigger. OnTriggerEnter picks the target and raises one isTagN flag.
 * Update smooths drag input into a speed and turns the target while Left_Right.isROtate is on. It
 * also derives isTagQua from the target's collider so Button_Huazhou can show the matching scroll.
 */
using UnityEngine;

public enum ControlType:int 
{
	touchControl = 1,
	OrignalControl = 0,
}
public class XuanZhuan : MonoBehaviour {//环绕旋转  末尾放着判断
	public ControlType controlType;
	//物体中心
	Transform m_gaTag;
	//旋转速度
	float f_Speed;
	/// <summary>
	/// Signed smoothed drag speed that persists between frames and decays toward zero when there is
	/// no drag.
	/// </summary>
	float currentspeed;
	bool isXianSi;
	Vector2 touchPosition;
	//记录旋转的
	static public bool m_isSkill{
			set;
			get;
	}
	static public bool isTag01{//燕
				set;
				get;
				
		}
	static public bool isTag02{//小海
			set;
			get;
			
	}
	static public bool isTag03{//犬
			set;
			get;
			
	}
	static public bool isTag04{//陈凡
			set;
			get;
			
	}
	static public bool isTag05{//徐清
			set;
			get;
			
	}
	static public bool isTag06{//香香
			set;
			get;
			
	}
	static public bool isTag07{//柯
			set;
			get;
			
	}
	static public bool isTag08{//鹦鹉
			set;
			get;
			
	}
	static public bool isTagQua{//没有啥标识
			set;
			get;
		}

	void Start () {

		//初始数为3
		f_Speed =  3;

	}
	
	
	void Update () {


		if (Left_Right.isROtate == true) {
			if(controlType==ControlType.OrignalControl)
			{
				
				if (Input.GetMouseButton (0)) {
					// Lerp with t = 0.5·deltaTime moves only a small share toward the raw drag
					// rate each frame. At 60 fps t is about 0.008, so the speed builds gradually.
					currentspeed = Mathf.Lerp(currentspeed, Input.GetAxis ("Mouse X") / Time.deltaTime, .5f * Time.deltaTime);
				}
				else {
					currentspeed = Mathf.Lerp(currentspeed, 0, 1f * Time.deltaTime);
				}
			}
			else if(controlType == ControlType.touchControl)
			{
				if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					touchPosition = Input.GetTouch(0).deltaPosition;
					currentspeed = Mathf.Lerp(currentspeed, touchPosition.x / Time.deltaTime, .5f * Time.deltaTime);
				}
				else
				{
					currentspeed = Mathf.Lerp(currentspeed, 0, 1f * Time.deltaTime);
				}
			}

		}
		
		
		if (m_gaTag != null && Left_Right.isROtate)
				{
						// Speeds between -1 and 1 are ignored, so the decay tail stops moving the
						// model. For example, speed 10 at deltaTime 0.02 with f_Speed 3 turns it
						// 0.6 degrees.
						if (currentspeed >= 1.0f || currentspeed <= -1.0f) {
								m_gaTag.Rotate (Vector3.down, currentspeed * Time.deltaTime * f_Speed, Space.World);

						}
				}



				// isXianSi is set once a tagged model has entered the trigger.
				if (isXianSi == true) {
						// After the first trigger hit, this sets isTagQua every frame from whether
						// the current target's collider is enabled.
						if (m_gaTag.collider.enabled == true) {
								isTagQua = true;
								Debug.Log ("进入摄像头扫射范围");
						} else {
								isTagQua = false;
								Debug.Log ("离开摄像头 关闭显示");
						}
				
				}

		


	}

	void OnTriggerEnter(Collider other)//这是一个 碰撞的种类型无妨
	{

				GameObject otherObj = other.gameObject;
		
				// Any object with a tag other than Untagged becomes the target, even when no
				// character case below matches.
				if (otherObj.tag != null && !otherObj.tag.Equals ("Untagged")) {
						m_gaTag = otherObj.transform;
						m_isSkill = true;
						isXianSi = true;
						
		
				}

				// Tags do not map to flags in order: NV02 sets isTag03 and JIAN sets isTag04.
				if (otherObj.tag.Equals ("NV")) {
					//控制燕
						Debug.Log ("___________燕");
						OnisTag ();
						isTag01 = true;
			
				} else if (otherObj.tag.Equals ("HAI")) {
					//控制小海
						Debug.Log ("_________光头");
						OnisTag ();
						isTag02 = true;
				}else if (otherObj.tag.Equals ("JIAN")) {
					//控制陈凡
					Debug.Log ("_________陈凡");
					OnisTag ();
					isTag04= true;
				}else if (otherObj.tag.Equals ("YINGWU")) {
					//控制鹦鹉
					Debug.Log ("________鹦鹉");
					OnisTag ();
					isTag08= true;
				}else if (otherObj.tag.Equals ("Qing")) {
					//控制徐清
					Debug.Log ("__________徐清");
					OnisTag ();
					isTag05 = true;
				}else if (otherObj.tag.Equals ("NV02")) {
					//控制犬
					Debug.Log ("____________犬");
					OnisTag ();
					isTag03 = true;
				}else if (otherObj.tag.Equals ("Xiang")) {
					//控制香香
					Debug.Log ("____________香");
					OnisTag ();
					isTag06= true;
				}else if (otherObj.tag.Equals ("Ke")) {
					//控制柯
					Debug.Log ("____________柯");
					OnisTag ();
					isTag07 = true;
				}
		
				
		
		}
		/// <summary>
		/// Clears all eight flags, so each trigger entry leaves at most one isTagN set.
		/// </summary>
		void OnisTag()
		{
						isTag01 = false;
						isTag02 = false;
						isTag03 = false;
						isTag04 = false;
						isTag05 = false;
						isTag06 = false;
						isTag07 = false;
						isTag08 = false;
			Debug.Log ("我被调用了N此 还想咋地");

			}
}
