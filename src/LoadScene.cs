/*
 * Shows a loading screen with a randomly chosen tip and a fill bar that grows over about four
 * seconds, then loads the camera prefab and switches to the main UI. Update moves the bar, sets
 * the tip, and starts the Loadscens coroutine on every frame while umCounter is still 0. The first
 * coroutine that finds the prefab instantiates it, raises umCounter so no more coroutines start,
 * stops the bar through isUI, and sets the static flags isKaiSshi and ShareRecTest.isKaiGuan.
 * Escape, Home or Menu quits the application at any point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour {

    /// <summary>
    /// Set true by Loadscens after the camera prefab is instantiated, and never cleared in this
    /// class.
    /// </summary>
    public static bool isKaiSshi {
        set;
        get;
    }
    public GameObject UICanvas;
    public GameObject textureBG;
    public GameObject loading;
    private Image loadingimage;

    public GameObject tishi;         // 显示文字的对象.
    private bool isUI = true;
    private bool isNull = true;
    private int rande;

    // Use this for initialization
    void Start () {
        // The main UI stays hidden and the background stays shown until Loadscens swaps them.
        UICanvas.SetActive (false);
        textureBG.SetActive(true);
        loadingimage = loading.GetComponent<Image>();
        loadingimage.fillAmount = 0;
    }
    private int umCounter = 0;
	// Update is called once per frame
	void Update () {
        //一次性随机数
        if (isNull) {
            // The integer Range excludes its upper bound, so rande is 0 to 3. The tip is picked
            // only once because isNull is cleared at the end of the first frame in which isUI is
            // true.
            rande=UnityEngine.Random.Range(0, 4);
        }

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Menu)) {
            Application.Quit ();
        }
        // umCounter only rises inside Loadscens after its 4-second wait, so each earlier frame
        // starts another coroutine. Any coroutine that finishes after umCounter has become 1 falls
        // through to default.
        if (umCounter <= 0) {
            StartCoroutine(Loadscens());
        }
        if (isUI) {
            // Adds a quarter of the frame time, so the bar goes from 0 to full in about 4 seconds,
            // matching the wait in Loadscens.
            loadingimage.fillAmount+=Time.deltaTime/4.0f;  
            switch (rande)
            {
                case 0: 
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：可以同时进行两张卡牌的技能展示";
                    break;
                case 1:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗只限定两个英雄，否则无法正常战斗";
                    break;
                case 2:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗期间不可以更换其他卡牌，否则无法正常战斗";
                    break;
                case 3:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌展示时，可以触摸屏幕进行360°水平旋转";
                    break;
                case 4:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌展示时，可以触摸屏幕进行360°水平旋转";
                    break;
                case 5:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗期间不可以更换其他卡牌，否则无法正常战斗";
                    break;
                case 6:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗只限定两个英雄，否则无法正常战斗";
                    break;
                case 7:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：可以同时进行两张卡牌的技能展示";
                    break;
                case 8:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗必须有两个英雄，否则无法开始战斗";
                    break;
                case 9:
                    tishi.GetComponent<UnityEngine.UI.Text>().text = "小提示：卡牌战斗期间不可以更换其他卡牌，否则无法正常战斗";
                    break;
    
               
            }
            isNull = false;
        }
    }
    IEnumerator Loadscens()
    {
        yield return new WaitForSeconds(4.0f);                          // 等待4秒.
        switch (umCounter)
        {
            case 0:
                GameObject temp = Resources.Load<GameObject>("GT_Prefabs/GameObject");
                // If the prefab is not found, nothing changes and umCounter stays 0, so coroutines
                // started later try the load again.
                if (temp != null)
                {
                    temp = Instantiate(temp) as GameObject;
                    temp.name = "ARCamera";
                    umCounter += 1;
                    isUI = false;
                    ShareRecTest.isKaiGuan = true;
                    UICanvas.SetActive(true);
                    textureBG.SetActive(false);
                    isKaiSshi = true;
                    Debug.Log("草泥马 给我 进来");
                    // Turns on continuous autofocus for the Vuforia camera only after the AR
                    // camera object has been created.
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);

                }
                break;
            default:
                break;
        }
        yield return null;
    }
}
