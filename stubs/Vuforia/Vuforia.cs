// Stand-in for the Vuforia AR SDK: trackables and their event handlers, the behaviour bases that
// src/Vuforia/ derives from, the component factory and the camera device. The host plays the
// camera's part through TrackableBehaviour.SetStatus.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { UNKNOWN, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public string TrackableName { get; set; }
        Status status = Status.UNKNOWN;

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
        }

        // The camera's side: the target is seen, or lost, with a new status.
        public void SetStatus(Status newStatus)
        {
            Status previous = status;
            status = newStatus;
            foreach (ITrackableEventHandler handler in handlers)
                handler.OnTrackableStateChanged(previous, newStatus);
        }
    }

    public class ImageTargetAbstractBehaviour : TrackableBehaviour { }
    public class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
    public class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
    public class CloudRecoAbstractBehaviour : MonoBehaviour { }
    public class HideExcessAreaAbstractBehaviour : MonoBehaviour { }

    [AttributeUsage(AttributeTargets.Method)]
    public class FactorySetter : Attribute { }

    public interface IBehaviourComponentFactory { }

    public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory { }

    public static class BehaviourComponentFactory
    {
        public static IBehaviourComponentFactory Instance { get; set; }
    }

    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public FocusMode focusMode { get; private set; }

        public bool SetFocusMode(FocusMode mode)
        {
            focusMode = mode;
            return true;
        }
    }
}
