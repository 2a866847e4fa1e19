/*
 * Shows or hides the HP object by mode and collider state, and while isHai is true scans a sphere
 * and latches islaji.
 */
using UnityEngine;

public class Ontrigger : MonoBehaviour {

	public static bool isHai{
		get;set;
	}
	public static bool islaji{
		get;set;
	}

	public GameObject HP;//蓝色圈圈
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// isHai is only set true in fight mode with the collider enabled, so the scan runs from
		// the frame after that.
		if(isHai == true){
			OverlapSphere_Test(transform,1800);//放置角色
		}
		if(OnTime_YH.isZD_ZS == false){
			HP.SetActive(false);
		}
		else if(collider.enabled == false){
			isHai = false;
			HP.SetActive(false);
		}
		else{
			isHai = true;
			HP.SetActive(true);
		}
	}

	void OverlapSphere_Test(Transform tra01,float radius01){
		Collider[] other = Physics.OverlapSphere(tra01.position,radius01);
		if(other != null && other.Length > 0){
			foreach(var ot in other){
				// islaji latches true when any collider within range has a tag other than HAI or
				// Untagged; it is never cleared here.
				if(ot.tag != "HAI" && ot.tag != "Untagged" && isHai == true){
					islaji = true;//羽毛障碍物的出现
				}
			}
		}
	}
}
