/*
 * Pauses all game audio while this component is enabled and resumes it when disabled, mirroring
 * that state in isSound.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class musicONOFF : MonoBehaviour
{
    public static bool isSound;
    void OnEnable()
    {
        AudioListener.pause = true;
        isSound = true;
    }
    void OnDisable()
    {
        AudioListener.pause = false;
        isSound = false;
    }
}
