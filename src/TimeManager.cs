/*
 * Runs one level scene: it counts down the level timer, awards stars from elapsed time, shows
 * progress and drives the victory, time-up, restart and navigation flows, with AdMob banner and
 * interstitial ads around them. Progress is shared with the rest of the game through PlayerPrefs:
 * ShipsDestroyed and CoinsGained are read every frame and only reset to 0 here, while this class
 * writes CurrentStars, totalCoins, CurrentLevel and per-level Stars, Unlocked and Ships keys. The
 * string key timer gates the countdown; victory turns it off, and the restart and next-level paths
 * turn it back on before loading a scene. Start requests and shows a new banner in each scene, and
 * every path that ends or leaves the level destroys that banner first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class TimeManager : MonoBehaviour
{
    //     audio
    public static BannerView banner;                                                            // Kada se scena otvara pozoje se i banner
    /// <summary>
    /// Replaced by InterstitialAds, which destroys the previous instance first; OnDestroy destroys
    /// whichever one is current.
    /// </summary>
    public InterstitialAd interstitial;
    public GameObject buttonClickSound;                                                          // Zvuk dugmeta
    public GameObject backButtonSound;
    public GameObject panelSound;                                                                  // Zvuk panela vvictory i game over

    [SerializeField] private Animator LevelTextAnimator;
    [SerializeField] private Animator GoTextAnimator;
    public GameObject backgroundPanel;                                                              // Positivan i negativan panel
    public Text timeSecondsText;                                                                           // UI tajmer
    public Text timeMinutesText;
    public Text timePointsText;
    /// <summary>
    /// Remaining seconds of the countdown, set in the inspector together with timeMinutesNum;
    /// Update subtracts frame time from it and borrows a minute when it runs out.
    /// </summary>
    public float timeSecondsNum;                                                                            // Broj za pracenje vreemna
    public int timeMinutesNum;
    public Text timeSpentText;
    /// <summary>
    /// Seconds elapsed while the timer flag is on; this value alone decides the star count.
    /// </summary>
    private float timeSpent;

    public Text shipsNumberText;                                                               // UI prikaz pogodjenih letelica / ukupan broj letelica
    public Text coinsNumberText;                                                                        // UI prikaz broja skupljenih novcica                                                    

    // victory panel -----------
    public GameObject victoryPanel;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    public Text coinsGained;
    public Text spaceShipDestroyed;
    public Text allCoins;

    /// <summary>
    /// Total level time in whole seconds, taken from the starting minutes and seconds; the star
    /// thresholds are fractions of it.
    /// </summary>
    int allTime;
    int star1Num;
    int star2Num;
    int star3Num;
    int numberStars;
    // ------------------------

    public GameObject timesUpPanel;
    public GameObject nextButton;

    private int shipsDestroyed;                                                                 // Broj pogodjenih letelica
    private int shipsNumber;                                                                    // Ukupan broj letelica

    /// <summary>
    /// testVictory and testTime stay 0 until victory or time-up first fires, then become 1, so the
    /// one-off actions in Update run once even though their conditions stay true on later frames.
    /// </summary>
    private int testVictory;                                                                        // Proveravamo da li je nivo zavrsen  
    private int testTime;

    private void Start()
    {
        // The banner is created and shown first, so the static banner refers to this scene's view
        // before any button can destroy it.
        RequestBanner();  
        BannerShow(); 
        // NextLvlDelai only has branches for levels 1 to 11, so the next button is hidden on level
        // 12.
        if (PlayerPrefs.GetInt("CurrentLevel") == 12) 
        {
            nextButton.SetActive(false);
        }
        // The intro runs alongside Update; the countdown is not paused while it plays.
        StartCoroutine(StartPanel());

        timeSecondsText.text = timeSecondsNum.ToString();                                       // Inicijalni prikaz tajmera      
        // Minutes always get one leading zero, so 2 shows as 02.
        timeMinutesText.text = "0" + timeMinutesNum.ToString();

        //stars

        allTime = (int)timeSecondsNum + timeMinutesNum * 60;
        // Integer division floors the thresholds: with 2 minutes and 0 seconds, allTime is 120,
        // star3Num 30 and star1Num 60, so up to 30 seconds spent earns three stars, under 60 two,
        // and under 120 one.
        star3Num = allTime / 4;
        star2Num = allTime / 3;
        star1Num = allTime / 2;
        Debug.Log(allTime/3);

        // The ship total comes from a key such as level3Ships, written by NextLvlDelai for the
        // level being entered; a key that was never written reads 0.
        var shipsNumberString = "level" + PlayerPrefs.GetInt("CurrentLevel") + "Ships";
        shipsNumber = PlayerPrefs.GetInt(shipsNumberString);                                    // Inicijalni prikaz broja letelica
        spaceShipDestroyed.text = "0/" + shipsNumber.ToString();
        shipsNumberText.text = "0/" + shipsNumber.ToString();                                   // Inicijalni prikaz broja skupljenih novcica
        coinsNumberText.text = "0";
        // Loads the first interstitial now so it has time to be ready when victory or time-up
        // calls ShowInterstitialAds.
        InterstitialAds();
    }

    private void Update()
    {
        // The flag is compared with the string true, so a missing key or any other value freezes
        // the countdown, elapsed time and stars.
        if (PlayerPrefs.GetString("timer") == "true")                                                    // Tajmer za pracanje vremena
        {
            if (timeSecondsNum > 0)
            {

                //time spent

                timeSpent += Time.deltaTime;

                int minutesInt;
                // Splits elapsed seconds for display: 75.4 seconds gives 1 minute and 15 seconds,
                // shown as 01:15.
                minutesInt = (int)timeSpent / 60;

                int secondsInt;
                secondsInt = (int)timeSpent - minutesInt * 60;

                if (secondsInt <= 9)
                {
                    timeSpentText.text = "0" + minutesInt.ToString() + ":0" + secondsInt.ToString();
                }
                else
                {
                    timeSpentText.text = "0" + minutesInt.ToString() + ":" + secondsInt.ToString();
                }

                //stars

                if (timeSpent <= star3Num)
                {
                    // Stars only fall as time passes, and CurrentStars is saved on every timed
                    // frame, so it already holds the final count when victory stops the timer and
                    // VictoryMenuPanelShow reads it.
                    numberStars = 3;
                    PlayerPrefs.SetInt("CurrentStars", numberStars);
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (timeSpent > star3Num && timeSpent < star1Num)
                {
                    numberStars = 2;
                    PlayerPrefs.SetInt("CurrentStars", numberStars);
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(false);
                }
                else if (timeSpent >= star1Num && timeSpent < allTime)
                {
                    // Once timeSpent reaches allTime none of the three branches match, and the
                    // stars stay as they were until time-up sets them to zero.
                    numberStars = 1;
                    PlayerPrefs.SetInt("CurrentStars", numberStars);
                    star1.SetActive(true);
                    star2.SetActive(false);
                    star3.SetActive(false);
                }

                // The countdown is kept in float seconds and only the shown value is rounded, so
                // 9.4 shows as 09 and 9.6 as 10.
                timeSecondsNum -= Time.deltaTime;
                float seconds = Mathf.Round(timeSecondsNum);

                if (seconds == 9 || seconds < 9)
                {
                    // The display turns red only under ten seconds with no minutes left.
                    if (timeMinutesNum == 0)
                    {
                        timeSecondsText.color = Color.red;
                        timeMinutesText.color = Color.red;
                        timePointsText.color = Color.red;
                    }
                    timeSecondsText.text = "0";
                    timeSecondsText.text += Mathf.Round(timeSecondsNum).ToString();
                }
                else
                {
                    timeSecondsText.text = Mathf.Round(timeSecondsNum).ToString();
                }
            }
            else if (timeSecondsNum < 1)
            {
                // Reached only when timeSecondsNum is at or below zero, so the less-than-one test
                // always holds here; with minutes left, one is borrowed and the seconds restart
                // just under 60.
                if (timeMinutesNum > 0)
                {
                    timeMinutesNum--;
                    timeMinutesText.text = "0" + timeMinutesNum.ToString();
                    timeSecondsNum = 59.5f;
                }
                else
                {

                    // Time is up with no minutes left: stars drop to zero, and the end panels are
                    // switched on again on every frame while the timer flag stays on.
                    numberStars = 0;
                    PlayerPrefs.SetInt("CurrentStars", numberStars);
                    star1.SetActive(false);
                    star2.SetActive(false);
                    star3.SetActive(false);

                    if (PlayerPrefs.GetString("SoundEffects") == "true" && testTime == 0)
                    {
                        panelSound.GetComponent<AudioSource>().Play();                              // Zvuk kada je kraj nivoa
                    }
                    // testTime limits the sound, banner destruction and interstitial to the first
                    // time-up frame.
                    if (testTime == 0)
                    {
                        BannerHide();
                        ShowInterstitialAds();
                        testTime = 1;
                    }
                    backgroundPanel.SetActive(true);                                                // Iskace panel za kraj nivoa
                    timesUpPanel.SetActive(true);
                }
            }
        }

        // Counters are read from PlayerPrefs every frame, whether or not the timer runs, so the
        // labels follow whatever other code writes there.
        coinsNumberText.text = PlayerPrefs.GetInt("CoinsGained").ToString();                        // Prikaz broja skupljenih novcica
        coinsGained.text = PlayerPrefs.GetInt("CoinsGained").ToString();

        shipsDestroyed = PlayerPrefs.GetInt("ShipsDestroyed");                                  // Prikaz broja pogodjenih letelica
        spaceShipDestroyed.text = shipsDestroyed.ToString() + "/" + shipsNumber.ToString();
        shipsNumberText.text = shipsDestroyed.ToString() + "/" + shipsNumber.ToString();


        // Victory needs the destroyed count to equal the level total exactly; with an unset Ships
        // key both read 0 and this fires on the first frame. Turning the timer flag off freezes
        // the countdown and stars above.
        if (shipsDestroyed == shipsNumber && testVictory == 0)                                  // Kada je pogodjen zadnja letelica pojavi se panel za zavrsetnak nivoa
        {
            PlayerPrefs.SetString("timer", "false");                                          // Gasino tajmer
            testVictory = 1;
            BannerHide();
            VictoryMenuPanelShow();
        }
    }
    //------------------------------------------ADMOB--BANNER--------------------------------------------..

    public void RequestBanner()                                                                     //Banner page 
    {
        string bannerIDString = "ca-app-pub-0000000000000000/0000000000";
        // A standard-size banner anchored at the bottom, stored in the static field so BannerShow
        // and BannerHide reach it.
        banner = new BannerView(bannerIDString, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
    }
    public void BannerShow()
    {
        banner.Show();
    }
    public void BannerHide()
    {
        // Destroys rather than hides, so showing a banner again needs a new RequestBanner.
        banner.Destroy();
    }
    public void InterstitialAds()
    {
        string interstitialString = "ca-app-pub-0000000000000000/1111111111";
        // The previous interstitial is destroyed before a new one replaces it.
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(interstitialString);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    public void ShowInterstitialAds()
    {
        // An interstitial that has not loaded is not shown; a fresh load starts instead, and
        // nothing appears for this call.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else InterstitialAds();
    }
    /// <summary>
    /// Releases whichever interstitial is current when this object goes away.
    /// </summary>
    private void OnDestroy()
    {
        interstitial.Destroy();
    }
//------------------------------------------------------------------------------------

    public void VictoryMenuPanelShow()
    {
        ShowInterstitialAds();

        // This run's CoinsGained is added to totalCoins for both the label and storage; 40 gained
        // with 100 saved shows and stores 140.
        var totalCoinsInt = PlayerPrefs.GetInt("CoinsGained") + PlayerPrefs.GetInt("totalCoins");
        allCoins.text = totalCoinsInt.ToString();

        var totalCoins = PlayerPrefs.GetInt("CoinsGained") + PlayerPrefs.GetInt("totalCoins");
        PlayerPrefs.SetInt("totalCoins", totalCoins);

        var currentLevelInt = PlayerPrefs.GetInt("CurrentLevel");
        var currentLevelStars = "level" + currentLevelInt + "Stars";

        // The level's best star count only rises: with level3Stars at 1 and CurrentStars 2 it
        // becomes 2, while a later run with 1 leaves it at 2.
        var newNumberStars = PlayerPrefs.GetInt("CurrentStars");
        if (newNumberStars > PlayerPrefs.GetInt(currentLevelStars))
        {
            PlayerPrefs.SetInt(currentLevelStars, newNumberStars);
        }

        // Unlocks the following level, so finishing level 3 sets level4Unlocked to true.
        currentLevelInt += 1;
        var levelUnlocked = "level" + currentLevelInt + "Unlocked";                             // Otkljucava slededi nivo u listi nivoa
        PlayerPrefs.SetString(levelUnlocked, "true");

        // The victory panel itself appears two seconds later through Delai.
        StartCoroutine(Delai());                                                                // Delai za pokretaja panela za victory
    }

    public void NextLevelButton()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();                                    // Zvuk dugmeta
        }
        // The banner is destroyed before the scene change; the next scene's Start creates a new
        // one.
        victoryPanel.SetActive(false);                                                          // Gasi panel za victory
        BannerHide();
        StartCoroutine(NextLvlDelai());                                                         // Next Delai 
    }
    IEnumerator NextLvlDelai()
    {
        // Each branch moves CurrentLevel from n to n plus 1, seeds the ship total for the new
        // level, resets this run's counters and turns the timer flag back on after victory turned
        // it off. For example, level 4 becomes 5, level5Ships is set to 18 and Scene5 loads. A
        // level outside 1 to 11 matches no branch and leaves PlayerPrefs unchanged.
        var currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        string nextScene = string.Empty;
        if (currentLevel == 1)                                                                  // Proverava trenutni broj nivoa,sledeci nivo
        {                                                                                       // Stavlja broj skupljenih novcica i letelica na 0

            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 10);                                         // Trenutni broj letelica na nivou
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 2)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 15);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 3)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 20);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 4)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 18);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 5)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 18);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 6)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 18);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 7)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 18);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 8)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 20);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 9)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 25);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 10)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 30);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }
        else if (currentLevel == 11)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            PlayerPrefs.SetString("timer", "true");

            var levelShipsNumberString = "level" + currentLevel + "Ships";
            PlayerPrefs.SetInt(levelShipsNumberString, 52);
            PlayerPrefs.SetInt("ShipsDestroyed", 0);
            PlayerPrefs.SetInt("CoinsGained", 0);

            nextScene = "Scene" + currentLevel;
            Debug.Log("Next scene: " + nextScene);
        }

        // Yielding on a zero-second wait still defers the scene load to a later frame, after the
        // button handler has returned.
        yield return new WaitForSeconds(0f);
        SceneManager.LoadScene(nextScene);

    }

    IEnumerator Delai()                                                                         // Delai za victory panel da se pojavi
    {
        // Two seconds after victory, the shared background panel, the optional sound and the
        // victory panel come up together.
        yield return new WaitForSeconds(2.0f);
        backgroundPanel.SetActive(true);
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            panelSound.GetComponent<AudioSource>().Play();                                          // Zvuk panela
        }
        victoryPanel.SetActive(true);                                                           // Prikazuje panel sa zavrsetka nivoa
    }

    public void RestartGameButton()                                                                 // Cancel / Restart dugme
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();                                    // Zvuk dugmeta
        }
        BannerHide();
        StartCoroutine(RestartGameWait());                                                      // Delai restarta
    }
    IEnumerator RestartGameWait()                                                                   // Delai restarta                                                                  
    {
        yield return new WaitForSeconds(.5f);

        // Counters and the timer flag are reset in PlayerPrefs because the reloaded scene's Start
        // and Update read them from there; the label updates below last only until the load.
        PlayerPrefs.SetInt("ShipsDestroyed", 0);                                                // Stavlja broj skupljenih novcica i letelica na 0
        PlayerPrefs.SetInt("CoinsGained", 0);

        var shipsNumberString = "level" + PlayerPrefs.GetInt("CurrentLevel") + "Ships";
        shipsNumber = PlayerPrefs.GetInt(shipsNumberString);
        spaceShipDestroyed.text = "0/" + shipsNumber.ToString();
        shipsNumberText.text = "0/" + shipsNumber.ToString();
        coinsNumberText.text = "0";

        Debug.Log("restart function");
        // Needed after a victory, which left the flag off.
        PlayerPrefs.SetString("timer", "true");
        timesUpPanel.SetActive(false);
        // Reloads the scene named Scene plus the current level number, for example Scene3.
        SceneManager.LoadScene("Scene" + PlayerPrefs.GetInt("CurrentLevel"));                  // Restartuje nivo
    }

    public void LevelsListButton()                                                                  // Level list dugme
    {
        BannerHide();
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();                                    // Zvuk dugmeta
        }
        timesUpPanel.SetActive(false);
        // Leaves without resetting ShipsDestroyed, CoinsGained or the timer flag.
        SceneManager.LoadScene("LevelSelect");                                          // Otvara level listu
    }

    public void MainMenuButton()                                                                    // Main memu dugme
    {
        BannerHide();
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            backButtonSound.GetComponent<AudioSource>().Play();                                     // Zvuk dugmeta
        }
        timesUpPanel.SetActive(false);
        // Like the level list button, this leaves the counters and timer flag as they are.
        SceneManager.LoadScene("Main_Menu");                                           // Otvara glavni menu
    }

    IEnumerator StartPanel()
    {
        // Intro sequence: the level text trigger fires, the go text follows two seconds later, and
        // after two more seconds the background panel is hidden. That is the same panel the
        // time-up and victory paths switch on.
        LevelTextAnimator.SetTrigger("LevelTextShow");
        yield return new WaitForSeconds(2f);
        GoTextAnimator.SetTrigger("GoTextShow");
        yield return new WaitForSeconds(2f);
        backgroundPanel.SetActive(false);
    }
}
