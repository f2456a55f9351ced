/*
 * At Start, plays the logo sound and subscribes to the Spine animation events of the
 * SkeletonGraphic on this object, logging each event's name as it fires.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
public class LogoAnimationListener : MonoBehaviour
{

    [SpineEvent]
	public string EventName;

    void Start()
    {
        var skeletonAnimation = gameObject.GetComponent<SkeletonGraphic>();
        skeletonAnimation.AnimationState.Event += AnimationState_Event;
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.ZENRATIA_LOGO);
    }

    void AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
	{
        Debug.Log(e.data.Name);
	}


    void Update()
    {

    }
}
