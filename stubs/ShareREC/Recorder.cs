// Stand-in for the ShareREC screen-recording SDK: start, stop and the profile page. It logs each
// call and keeps whether it is recording; nothing is really recorded.
using UnityEngine;

namespace ShareREC
{
    public static class Recorder
    {
        public static bool isRecording { get; private set; }
        public static int profileOpened { get; set; }

        public static void Start()
        {
            Debug.Log("ShareREC: recording started");
            isRecording = true;
        }

        public static void Stop()
        {
            Debug.Log("ShareREC: recording stopped");
            isRecording = false;
        }

        public static void OpenProfile()
        {
            Debug.Log("ShareREC: profile opened");
            profileOpened++;
        }
    }
}
