/*
 * Shows or hides a tracked object's child renderers and colliders as Vuforia tracking changes, and
 * sets static flags on other game classes for certain target names. Start registers this handler
 * with the TrackableBehaviour on the same GameObject, which then calls OnTrackableStateChanged.
 * DETECTED, TRACKED and EXTENDED_TRACKED count as found, and every other status counts as lost.
 * Found sets only the flag that matches the target's name, while lost clears all nine flags,
 * whichever target was lost.
 */
using UnityEngine;

namespace Vuforia
{
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;

    #endregion // PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // If the GameObject has no TrackableBehaviour, the handler is never registered and
        // receives no state changes.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }
    
    #endregion // UNTIY_MONOBEHAVIOUR_METHODS



    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // Any status not listed here, such as NOT_FOUND, goes through OnTrackingLost, so objects
        // are hidden on every such change.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    #endregion // PUBLIC_METHODS



    #region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
		// The true argument also collects components on inactive children, and the search includes
		// this GameObject's own components.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		
		// Enable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = true;
		}
		
		// Enable colliders:
		foreach (Collider component in colliderComponents) {
			component.enabled = true;
		}
		
		// mTrackableBehaviour is non-null here, because this method is only reached through the
		// callback registered in Start.
		Debug.Log ("Trackable " + mTrackableBehaviour.TrackableName + " found");
		
		// Names are compared exactly and are case-sensitive, so "Hai" sets nothing, and a name
		// that matches no case only toggles rendering.
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "hai") {
						New_HaiFight.isHaiS = true;
				}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "qing") {
						New_QingFight.isQingS = true;
				}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "ke") {
						New_KeF.isKeS = true;
				}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "wu") {
						New_YingWuF.isYingWuS = true;
				}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "fan") {
						New_FanFight.isJianS = true;
				}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "xiang") {
				New_XiangF.isXiangS = true;
		}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "quan") {
				New_QuanFight.isQuanS = true;
		}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "yan") {
				New_YanFight.isYanS = true;
		}
		if (mTrackableBehaviour.TrackableName != null && mTrackableBehaviour.TrackableName == "ChuanSong") {
			ChuXian.isMove = true;
		}
    }


    private void OnTrackingLost()
    {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents) {
			component.enabled = false;
		}
		
		Debug.Log ("Trackable " + mTrackableBehaviour.TrackableName + " lost");

		// Each flag is cleared no matter which target was lost, so losing one target also clears
		// the flag set by another target that is still tracked.
		New_FanFight.isJianS = false;
		New_HaiFight.isHaiS = false;
		New_QuanFight.isQuanS = false;
		New_QingFight.isQingS = false;
		New_KeF.isKeS = false;
		New_XiangF.isXiangS = false;
		New_YanFight.isYanS = false;
		New_YingWuF.isYingWuS = false;
		ChuXian.isMove = false;
    }

    #endregion // PRIVATE_METHODS
}
}
