using UnityEngine;
using System;
using FMODUnity;

/// <summary>
/// <para>This script will play a special sound for SlamIn transitions. This supports
/// both using sounds from Resources/ as well as FMOD-generated sounds.</para>
/// <para>By design, you must attach these scripts to a GameObject AFTER any sounds have 
/// already been created. In long, this means placing creating the CardView script BEFORE 
/// setting the SlamSound path.</para>
/// </summary>
public class SlamSoundGenerator : MonoBehaviour
{
    private bool _oneTimeFired;
    public AudioClip Clip;
    [FMODUnity.EventRef]
    public string FmodSound = String.Empty;
    private FMODUnity.StudioEventEmitter _emitter;

    void Awake()
    {
        _emitter = gameObject.GetComponent<FMODUnity.StudioEventEmitter>();
    }

    public delegate void OnSlammedHandler();
    public event OnSlammedHandler Slammed;
    
    void Update()
    {
        // Fires once each time the card reaches z >= -1 from behind. Moving back below -1 re-arms
        // it, so a card that slams in again plays the sound again.
        if (gameObject.transform.localPosition.z >= -1.0f && !_oneTimeFired)
        {
            _oneTimeFired = true;
            // A set FMOD path takes priority and skips the emitter and the clip. The fallback
            // order after that is emitter, then the default slam event when there is no clip, then
            // the clip.
            if (!String.IsNullOrEmpty(FmodSound))
            {
                RuntimeManager.PlayOneShot(FmodSound);
                Debug.Log("1. playing slam sound on " + gameObject.name);
                if (Slammed != null)
                {
                    Slammed();
                }
                return;
            }

            if (_emitter != null)
            {
                _emitter.Play();
            }
            else if (Clip == null)
            {
                RuntimeManager.PlayOneShot(Sounds.SLAM_CARD);
                Debug.Log("2. playing slam sound on " + gameObject.name);
            }
            else
            {
                SoundManager.Instance.PlayEffect(Clip);
            }

            if (Slammed != null)
            {
                Slammed();
            }
        }

        if (gameObject.transform.localPosition.z < -1.0f)
        {
            _oneTimeFired = false;
        }
    }
}
