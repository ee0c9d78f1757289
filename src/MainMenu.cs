/*
 * Drives the main menu: after a delay it reveals the main panel, unlocks level buttons from the
 * saved completion count, and switches between the main, level, credits and quit panels. Each
 * level button sets the static LevelSelected and then loads scene index 2, where the gameplay
 * scripts read which level was picked. The "count" value it reads is written by levelcomplete when
 * a level is finished, which is how progress here reaches the lock images. Ad calls go through the
 * AdsManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject MainPanel;
    public GameObject QuitPanel;

    public GameObject Levels;

    public GameObject SoundOff;
    public GameObject SoundOn;

    /// <summary>
    /// Static so it survives the scene load; ParkingScrpt and levelcomplete read it in the gameplay
    /// scene, and levelcomplete compares it with the saved count.
    /// </summary>
    public static int LevelSelected;
    public GameObject Loadin;

    /// <summary>
    /// Lock overlays in level order; Start hides as many of them as the saved count.
    /// </summary>
    public GameObject[] lockImages;

    /// <summary>
    /// Only index 0 is used, and only once the saved count reaches 20.
    /// </summary>
    public GameObject[] SelectionlockImages;

    public GameObject CreditsPanel;

    bool unLock;

    bool Unlock2;

    // Use this for initialization
    void Start()
    {
       
        // The main panel stays hidden until this coroutine's seven-second wait ends.
        StartCoroutine(LoadingScr());


        // GetInt returns 0 when the key has never been saved, so a fresh install keeps every lock.
        int completedCount = PlayerPrefs.GetInt("count");
        print("Var get value: " + completedCount);

        // Indexes 0 to count-1 are read, so lockImages needs at least as many entries as the saved
        // count; with count 3, locks 0, 1 and 2 are hidden.
        for (int countA = 0; countA < completedCount; countA++)
        {
            lockImages[countA].SetActive(false);
        }

        // unLock starts false on each new menu instance, so here the result depends on the count
        // alone.
        if (completedCount >= 20 && unLock == false)
        {
            SelectionlockImages[0].SetActive(false);
            unLock = true;
        }

        AdsManager.Instance.HideBanner();

      
    }

    // Update is called once per frame
    void Update()
    {
        // Unity reports the Android back button as Escape, so back opens the quit confirmation
        // instead of leaving directly.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.SetActive(true);
            AdsManager.Instance.ShowUnityAdd();
        }
    }

    public void play()
    {
        MainPanel.SetActive(false);
        Levels.SetActive(true);
    }

    public void Back()
    {
        MainPanel.SetActive(true);
        Levels.SetActive(false);
    }

    public void BackCredit()
    {
        MainPanel.SetActive(true);
        CreditsPanel.SetActive(false);

        AdsManager.Instance.ShowUnityAdd();
    }

    /// <summary>
    /// Plays this object's AudioSource, then pauses all audio through the global
    /// AudioListener.pause and swaps which toggle button is visible.
    /// </summary>
    public void sound_on()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = true;
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
    }

    /// <summary>
    /// Reverse of sound_on: resumes global audio and shows the SoundOn button again.
    /// </summary>
    public void sound_off()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = false;
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
    }

    /// <summary>
    /// The ad call comes before Application.Quit, which does nothing when running in the editor.
    /// </summary>
    public void yes()
    {
        AdsManager.Instance.ShowUnityAdd();
        Application.Quit();
    }

    public void no()
    {
        QuitPanel.SetActive(false);

     
        MainPanel.SetActive(true);
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en");
    }

    public void Credits()
    {
        CreditsPanel.SetActive(true);
    }

    public void Level1()
    {

        // Time.timeScale is global and carries across scene loads, and the gameplay scene sets it
        // to 0 when a level ends, so it is put back to 1 here.
        Time.timeScale = 1f;
      
		Levels.SetActive (false);
       
        // Application.LoadLevel does not swap the scene within this call, so LevelSelected, set on
        // the next line, is already in place when the gameplay scene's scripts start.
        Application.LoadLevel(2);
        LevelSelected = 1;

        AdsManager.Instance.ShowInterstitial();
       
    }

    /// <summary>
    /// Level3 to Level20 repeat these steps without the time-scale reset, each storing its own
    /// number.
    /// </summary>
    public void Level2()
    {

        Time.timeScale = 1f;
  
        
        Levels.SetActive (false);
                

        Application.LoadLevel(2);

        LevelSelected = 2;

        AdsManager.Instance.ShowInterstitial();
    }

    public void Level3()
    {
        
		Levels.SetActive (false);
            
        Application.LoadLevel(2);
        LevelSelected = 3;

        AdsManager.Instance.ShowInterstitial();
    }

    public void Level4()
    {
      
		Levels.SetActive (false);
          

        Application.LoadLevel(2);
        LevelSelected = 4;

        AdsManager.Instance.ShowInterstitial();
    }

    public void Level5()
    {

     
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 5;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level6()
    {

       
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 6;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level7()
    {
        
		Levels.SetActive (false);
            
        Application.LoadLevel(2);
        LevelSelected = 7;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level8()
    {
        
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 8;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level9()
    {
      
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 9;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level10()
    {
        
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 10;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level11()
    {
        
		Levels.SetActive (false);
           

        Application.LoadLevel(2);
        LevelSelected = 11;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level12()
    {
       
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 12;
        AdsManager.Instance.ShowInterstitial();
                   
    }

    public void Level13()
    {
      
		Levels.SetActive (false);
          

        Application.LoadLevel(2);
        LevelSelected = 13;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level14()
    {
       
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 14;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level15()
    {
       
		Levels.SetActive (false);
          

        Application.LoadLevel(2);
        LevelSelected = 15;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level16()
    {
       
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 16;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level17()
    {
       
		Levels.SetActive (false);
          

        Application.LoadLevel(2);
        LevelSelected = 17;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level18()
    {
        
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 18;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level19()
    {
       
		Levels.SetActive (false);
            

        Application.LoadLevel(2);
        LevelSelected = 19;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Level20()
    {
       
		Levels.SetActive (false);

        Application.LoadLevel(2);
        LevelSelected = 20;
        AdsManager.Instance.ShowInterstitial();
    }

    /// <summary>
    /// The wait is in scaled time, so it only elapses while Time.timeScale is above 0.
    /// </summary>
    IEnumerator LoadingScr()
    {
        yield return new WaitForSeconds(7f);

       
        MainPanel.SetActive(true);
    }
}
