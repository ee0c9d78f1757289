/*
 * Runs the parking challenge on the player's car: guide cubes are revealed one at a time as the
 * car touches them, staying inside the Finish trigger fills ParkingSlider until the level is
 * complete, and each crash collision drains LifeSlider until a fail panel appears. SliderInc is
 * the flag the trigger callbacks set and Update reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingScrpt : MonoBehaviour
{

    public Slider LifeSlider;
    public Slider ParkingSlider;

    public bool SliderInc;

    public GameObject Levelcomp;

    public GameObject GlassBreak;

    public GameObject LevelFail;

    public GameObject[] GloCube;

    int length;
    int DisableCubes;

    int EnableCubes;

    bool ad;
    // Use this for initialization
    void Start()
    {
        ad = true;
        LifeSlider.value = LifeSlider.maxValue;
        ParkingSlider.value = ParkingSlider.minValue;
        SliderInc = false;
        length = GloCube.Length;

        // Starts at 1 so only GloCube[0] stays visible as the first guide.
        DisableCubes = 1;
        while (DisableCubes < GloCube.Length)
        {
            GloCube[DisableCubes].SetActive(false);
            DisableCubes++;
        }
       
    }

    // Update is called once per frame
    void Update()
    {

        if (SliderInc)
        {

            

            // Added per frame, not per second, and scaled by timeScale, so it stops once time is
            // frozen; with a range of 0 to 10 at time scale 1, the slider fills in 50 frames.
            ParkingSlider.value += Time.timeScale * 0.2f;

            // Slider clamps its value to maxValue, so exact equality is reached once the fill
            // overshoots.
            if (ParkingSlider.value == ParkingSlider.maxValue)
            {
                

                Time.timeScale = 0;
                Levelcomp.SetActive(true);

                if(ad)
                {
                    
                }
                
                ad = false;
            }


            // This chain runs every frame while SliderInc is true, not only on completion, and
            // records levels 1 to 10 only.
            if (MainMenu.LevelSelected == 1)
            {
                PlayerPrefs.SetInt("level1", 1);
            }
            else if (MainMenu.LevelSelected == 2)
            {
                PlayerPrefs.SetInt("level2", 1);
            }
            else if (MainMenu.LevelSelected == 3)
            {
                PlayerPrefs.SetInt("level3", 1);
            }
            else if (MainMenu.LevelSelected == 4)
            {
                PlayerPrefs.SetInt("level4", 1);
            }
            else if (MainMenu.LevelSelected == 5)
            {
                PlayerPrefs.SetInt("level5", 1);
            }
            else if (MainMenu.LevelSelected == 6)
            {
                PlayerPrefs.SetInt("level6", 1);
            }
            else if (MainMenu.LevelSelected == 7)
            {
                PlayerPrefs.SetInt("level7", 1);
            }
            else if (MainMenu.LevelSelected == 8)
            {
                PlayerPrefs.SetInt("level8", 1);
            }
            else if (MainMenu.LevelSelected == 9)
            {
                PlayerPrefs.SetInt("level9", 1);
            }
            else if (MainMenu.LevelSelected == 10)
            {
                PlayerPrefs.SetInt("level10", 1);
            }

        }
        else if (!SliderInc)
        {
            // Slider clamps at minValue, so the drain stops at empty.
            ParkingSlider.value -= Time.timeScale * 0.2f;
        }
    }

    public void OnTriggerEnter(Collider col)
    {
        // EnableCubes starts at 0 and tracks the visible cube; each touch hides it and shows the
        // next one, if there is one.
        if (col.gameObject.tag == "GloCube")
        {
            GloCube[EnableCubes].SetActive(false);
            if (EnableCubes + 1 < GloCube.Length)
                GloCube[EnableCubes + 1].SetActive(true);
            EnableCubes++;
        }
        if (col.gameObject.tag == "Finish")
        {
            SliderInc = true;
        }
    }
    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Finish")
        {
            SliderInc = false;
        }
    }
    public void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "crash")
        {
            // The fail panel is triggered only when the value is exactly 10 before the hit; with
            // maxValue 30, hits go 30 to 20, 20 to 10, then 10 to 0 and fail.
            if (LifeSlider.value == 10)
            {
                LifeSlider.value = LifeSlider.value - 10;
                StartCoroutine(failscreen());
            }
            else
            {
                LifeSlider.value = LifeSlider.value - 10;
                Debug.Log("Slider Current Value = " + LifeSlider.value);
            }
            
        }
    }

	IEnumerator failscreen()
	{
        // One second of scaled time before the fail panel shows and the game freezes.
        yield return new WaitForSeconds(1);
        LevelFail.SetActive(true);

        Time.timeScale = 0;
	}
}
