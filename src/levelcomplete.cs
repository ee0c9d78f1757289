/*
 * Ends a run on collision: a Finish hit freezes time, shows the completion panel and may advance
 * the saved count that MainMenu uses to unlock levels, while a Crash hit shows a crash object for
 * two seconds before the fail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class levelcomplete : MonoBehaviour
{
    public GameObject levelcomp;

    public GameObject levelfail;

    public GameObject Crash;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Finish")
        {
            RCCCarControllerV2.SteeringDraw = true;
            Time.timeScale = 0;
            levelcomp.SetActive(true);

            int completedCount = PlayerPrefs.GetInt("count");

            print("Var old value: " + completedCount);

            // The count rises by one only for a level beyond it: with count 3, finishing level 2
            // leaves 3, and finishing level 7 gives 4.
            if (MainMenu.LevelSelected > completedCount)
            {
                completedCount = completedCount + 1;
            }

            print("Var new value: " + completedCount);

            PlayerPrefs.SetInt("count", completedCount);

            AdsManager.Instance.ShowHeyzappUnityAndAdmob();
        }

        else if (coll.gameObject.tag == "Crash")
        {
            RCCCarControllerV2.SteeringDraw = true;
            Crash.SetActive(true);
            StartCoroutine(ShowCrashThenFail());
        }
    }

    IEnumerator ShowCrashThenFail()
    {
        // Scaled-time wait, so it runs before timeScale is set to 0 below.
        yield return new WaitForSeconds(2);

        Crash.SetActive(false);

        Time.timeScale = 0;
        levelfail.SetActive(true);

        AdsManager.Instance.ShowInterstitial();
    }
}
