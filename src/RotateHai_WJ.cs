/*
 * Spins the hai01 transform about the vertical axis from horizontal mouse drags or touch swipes
 * while OnTime_YH.isZD_ZS is false. The turning speed eases in and decays after release.
 */
using UnityEngine;

public enum ControlType01:int
{
    mouseCon = 0,
    touchCon = 1,
}

public class RotateHai_WJ : MonoBehaviour {

    public ControlType01 controlT;

    public Transform hai01;
    private float currentSpeed = 0;
    private float speed01 = 10;

    private Vector2 touchPosition;

    void Start () {

    }
	
    void Update () {

        // Left_Right.isROtate is rewritten every frame from the combat flag, so out of combat it
        // overrides any false set elsewhere.
        if (!OnTime_YH.isZD_ZS)
        {
            Left_Right.isROtate = true;
        }
        else {
            Left_Right.isROtate = false;
        }

        if (!OnTime_YH.isZD_ZS && hai01 != null)
        {
            if (controlT == ControlType01.mouseCon)
            {
                if (Input.GetMouseButton(0))
                {
                    // Dividing the frame's input by deltaTime gives a rate, and the small lerp
                    // factor eases toward it. At 60 fps, 0.5 * 0.0167 moves under 1% of the gap
                    // each frame.
                    currentSpeed = Mathf.Lerp(currentSpeed, Input.GetAxis("Mouse X") / Time.deltaTime, 0.5f * Time.deltaTime);
                }
                else
                {
                    currentSpeed = Mathf.Lerp(currentSpeed, 0, 1f * Time.deltaTime);
                }
            }
            else if (controlT == ControlType01.touchCon)
            {
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    touchPosition = Input.GetTouch(0).deltaPosition;
                    currentSpeed = Mathf.Lerp(currentSpeed, touchPosition.x / Time.deltaTime, 0.5f * Time.deltaTime);
                }
                else
                {
                    currentSpeed = Mathf.Lerp(currentSpeed, 0, 1f * Time.deltaTime);
                }
            }
            if (Left_Right.isROtate)
            {
                // Speeds between -1 and 1 are a dead zone, so the decaying speed stops turning the
                // model.
                if (currentSpeed >= 1 || currentSpeed <= -1)
                {
                    hai01.Rotate(Vector3.down, currentSpeed * Time.deltaTime * speed01);
                }
            }
        }
    }
}
