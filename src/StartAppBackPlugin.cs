/*
 * Loads an ad at start; on Escape release the app quits only when StartAppWrapper.onBackPressed
 * returns false.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{


    void Start()
    {
        StartAppWrapper.loadAd();
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
