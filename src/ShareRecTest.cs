using UnityEngine;

/// <summary>
/// The AR scene's recording switch: keeps the recorder running while recording is on and wanted,
/// and opens the recorder's profile page once when asked.
/// </summary>
public class ShareRecTest : MonoBehaviour {

    public static bool isKaiGuan { get; set; }//录屏总开关
    public static bool isLuPing { get; set; }//录屏
    public static bool isZhanTing { get; set; }//暂停
    public static bool isProflie { get; set; }//概述

    void Update () {
        if (isKaiGuan && isLuPing)
        {
            if (!ShareREC.Recorder.isRecording)
            {
                ShareREC.Recorder.Start();
            }
        }
        else if (ShareREC.Recorder.isRecording)
        {
            ShareREC.Recorder.Stop();
        }

        if (isProflie)
        {
            ShareREC.Recorder.OpenProfile();
            isProflie = false;
        }
    }
}
