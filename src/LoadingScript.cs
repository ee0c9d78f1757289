using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour
{

	// Use this for initialization

	public GameObject LoadingScreen;

    
	void Start ()
	{
        StartCoroutine(LoadingScr());
        
	}
	
	// Update is called once per frame
	void Update ()
	{
              

	}

    IEnumerator LoadingScr()
    {
        yield return new WaitForSeconds(5.5f);
       
         // Resets time scale before the menu loads, since in-game panels leave it at zero.
         Time.timeScale = 1f;
        Application.LoadLevel(1);
    }
}
