/*
 * Runs the loading screen. Start seeds the PlayerPrefs keys for levels 1 to 12, spaceships 1 to
 * 18, crosshairs 1 to 35 and lasers 1 to 8, unlocking item 1 of each kind by default. Most
 * defaults are written only when the key is missing, so saved progress survives restarts, but the
 * level 1 and level 2 ship counts are rewritten on every run. Update fills a loading bar from 0 to
 * 100, and a coroutine then animates the screen out and loads Main_Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingSceneScript : MonoBehaviour

{
    [SerializeField]
    Animator LoadingTextAnimator;
    [SerializeField]
    Animator LoadingBarAnimator;
    public GameObject soundTest;

    public Transform loadingBar;
    [SerializeField]
    float currentAmount;
    [SerializeField]
    float speedPass;
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("level1Stars"))
        {
            PlayerPrefs.SetInt("level1Stars", 0);
        }

        // a runs from 2 to 12. Level 1 gets no Unlocked key and only the Stars key set above.
        for (int a = 2; a < 13; a++)
        {
            string keyName = "level" + a + "Unlocked";
            string keyStarName = "level" + a + "Stars";

            if (!PlayerPrefs.HasKey(keyName))
            {
                PlayerPrefs.SetString(keyName, "false");
            }

            if (!PlayerPrefs.HasKey(keyStarName))
            {
                PlayerPrefs.SetInt(keyStarName, 0);
            }
        }

        // Ships keys for levels 1 to 12 default to 5. Levels 1 and 2 are then forced to 5 and 10
        // on every start, whatever was stored.
        for (int a = 1; a < 13; a++)
        {
            string keyLevelShips = "level" + a + "Ships";
            if (!PlayerPrefs.HasKey(keyLevelShips))
            {
                PlayerPrefs.SetInt(keyLevelShips, 5);
            }

            if (a == 1)
            {
                PlayerPrefs.SetInt(keyLevelShips, 5);
            }
            else if (a == 2)
            {
                PlayerPrefs.SetInt(keyLevelShips, 10);
            }
        }

        if (!PlayerPrefs.HasKey("ShipsDestroyed"))
        {
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
        }

        if (!PlayerPrefs.HasKey("CoinsGained"))
        {
            PlayerPrefs.SetInt("CoinsGained", 0);
        }

        if (!PlayerPrefs.HasKey("CurrentStars"))
        {
            PlayerPrefs.SetInt("CurrentStars", 0);
        }

        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }

        // Logs each level's unlock flag and star count after seeding, so a fresh install prints
        // lines such as "2 : false : 0".
        for (int a = 2; a < 13; a++)
        {
            string keyName = "level" + a + "Unlocked";
            string keyStarName = "level" + a + "Stars";

            Debug.Log(a + " : " + PlayerPrefs.GetString(keyName) + " : " + PlayerPrefs.GetInt(keyStarName));
        }

        if (!PlayerPrefs.HasKey("BackgroundMusic"))
        {
            PlayerPrefs.SetString("BackgroundMusic", "true");
        }

        if (!PlayerPrefs.HasKey("SoundEffects"))
        {

            PlayerPrefs.SetString("SoundEffects", "true");
        }

        if (!PlayerPrefs.HasKey("totalCoins"))
        {

            // A new player starts with 750 coins, and an existing balance is left untouched.
            PlayerPrefs.SetInt("totalCoins", 750);
        }

        /////////SPACESHIP CONFIGS
        for (int i = 1; i < 19; i++)
        {
            // i runs from 1 to 18. Only SpaceShip1 starts unlocked, and an existing entry, whether
            // true or false, is never changed.
            string keyName = "SpaceShip" + i + "Unlocked";
            if (!PlayerPrefs.HasKey(keyName))
            {
                if (i == 1)
                {
                    PlayerPrefs.SetString(keyName, "true");
                }
                else
                {
                    PlayerPrefs.SetString(keyName, "false");
                }
            }
        }

        // The key is stored with this exact spelling, so any reader has to use "actualSpacShip" as
        // written.
        if (!PlayerPrefs.HasKey("actualSpacShip"))
        {
            PlayerPrefs.SetInt("actualSpacShip", 1);
        }

        /////CROSSHAIR SETTINGS
        for (int i = 1; i < 36; i++)
        {
            // Crosshairs 1 to 35 follow the same rule as the ships.
            string keyCrosshairName = "Crosshair" + i + "Unlocked";
            if (!PlayerPrefs.HasKey(keyCrosshairName))
            {
                if (i == 1)
                {
                    PlayerPrefs.SetString(keyCrosshairName, "true");
                } else
                {
                    PlayerPrefs.SetString(keyCrosshairName, "false");
                }
            }
        }

        if (!PlayerPrefs.HasKey("actualCrosshair"))
        {
            PlayerPrefs.SetInt("actualCrosshair", 1);
        }

		// Removes the "LU" key on every start, whatever it held.
		PlayerPrefs.DeleteKey("LU");
		//LASER
        for (int i = 1; i < 9; i++)
        {
            // Lasers 1 to 8 follow the same rule as the ships and crosshairs.
            string keyLaserName = "Laser" + i + "Unlocked";
            if (!PlayerPrefs.HasKey(keyLaserName))
            {
                if (i == 1)
                {
                    PlayerPrefs.SetString(keyLaserName, "true");
                } else
                {
                    PlayerPrefs.SetString(keyLaserName, "false");
                }
            }
        }

        if (!PlayerPrefs.HasKey("actualLaser"))
        {
            PlayerPrefs.SetInt("actualLaser", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // speedPass is set to 30 every frame, overriding the serialized value. The bar therefore
        // gains 30 units per second and goes from 0 to 100 in about 3.3 s.
        speedPass = 30;
        if (currentAmount < 100)
        {
            currentAmount += speedPass * Time.deltaTime;
        } else
        {
            // Disabling the component stops further Update calls, so LoadingTime starts only once.
            // The coroutine that has already started keeps running.
            StartCoroutine(LoadingTime());
            enabled = false;
        }

        // fillAmount takes 0 to 1, so the amount is divided by 100. A value just past 100 on the
        // final frame gives a full bar.
        loadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
    }
    /// <summary>
    /// Sends the text up and the bar down, waits 0.4 s, activates soundTest, then waits 1 s more
    /// before loading Main_Menu, 1.4 s in total.
    /// </summary>
    IEnumerator LoadingTime()
    {
        LoadingTextAnimator.SetTrigger("LoadingTextUp");
        LoadingBarAnimator.SetTrigger("LoadingBarDown");
        yield return new WaitForSeconds(0.4f);
        soundTest.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Main_Menu");
    }
}
