/*
 * Drives the level-select screen. On start it reads saved PlayerPrefs to reveal the unlocked level
 * buttons and to set each level's star sprite. Buttons are matched to saved keys by array
 * position: levels[0] and lockImages[0] pair with level 2's unlock key, while StarsImages[0] pairs
 * with level 1's stars key. Each LevelN handler plays the click sound, triggers the hide
 * animations, writes the run's starting values and loads that level's scene after a short
 * coroutine delay. BackMainMenu follows the same pattern toward Main_Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManagerScript : MonoBehaviour
{

    /// <summary>
    /// Both sound objects must carry an AudioSource, which is fetched with GetComponent on every
    /// play. backButtonSound is used only by BackMainMenu, and buttonClickSound only through
    /// EffectSoundFunction.
    /// </summary>
    public GameObject backButtonSound;
    public GameObject buttonClickSound;
    [SerializeField]
    Animator backButtonAnimation;
    [SerializeField]
    Animator levelsPanelAnimation;

    //Sprites
 	[SerializeField]
    Sprite stars0;
	[SerializeField]
    Sprite stars1;
	[SerializeField]
    Sprite stars2;
	[SerializeField]
    Sprite stars3;
	/// <summary>
	/// levels and lockImages are read in parallel by index, so lockImages needs at least as many
	/// entries as levels. Index a stands for level a + 2, because level 1 has no unlock key here.
	/// </summary>
	[SerializeField]
    GameObject[] levels;
	/// <summary>
	/// Index c of StarsImages stands for level c + 1.
	/// </summary>
	[SerializeField]
    GameObject[] StarsImages;
	[SerializeField]
    GameObject[] lockImages;


    void Start()
    {
		// Starts at 2 and rises with a, so for a = 0 the key is "level2Unlocked" and for a = 3 it
		// is "level5Unlocked".
		int unlockLevelNumber = 2;

		for (int a = 0; a < levels.Length; a++)
		{

    		// create a unique key name based on loop variable
    		string keyName = "level" + unlockLevelNumber + "Unlocked"; // Unique key name for PlayerPrefs
    		
    		// Only the exact string "true" unlocks a level. A missing key or any other value
    		// leaves the lock image and the button as the scene set them.
    		if (PlayerPrefs.GetString(keyName) == "true")
			{
				// The loop only hides locks and shows buttons and never reverts either one. A
				// locked appearance therefore comes only from the scene's initial state.
				lockImages[a].SetActive(false);
                levels[a].SetActive(true);
			}

    		// Advances in step with a, so the key number stays a + 2.
    		unlockLevelNumber++;
		}
        //STARS

        //LEVEL STARS

        int starsLevelNumber = 1;

        // StarsImages[c] reads the key "level{c+1}Stars", and the stored count 0 to 3 picks the
        // matching sprite.
        for (int c = 0; c < StarsImages.Length; c++)
        {
            // create a unique key name based on loop variable
            string keyStarName = "level" + starsLevelNumber + "Stars"; // Unique key name for PlayerPrefs

            // GetInt returns 0 for a missing key, so a level with no saved stars shows stars0. A
            // stored value outside 0 to 3 matches no branch and leaves the scene's sprite in
            // place.
            if (PlayerPrefs.GetInt(keyStarName) == 0)
            {
                StarsImages[c].GetComponent<Image>().sprite = stars0;
            }
            else if (PlayerPrefs.GetInt(keyStarName) == 1)
            {
                StarsImages[c].GetComponent<Image>().sprite = stars1;
            }
            else if (PlayerPrefs.GetInt(keyStarName) == 2)
            {
                StarsImages[c].GetComponent<Image>().sprite = stars2;
            }
            else if (PlayerPrefs.GetInt(keyStarName) == 3)
            {
                StarsImages[c].GetComponent<Image>().sprite = stars3;
            }

            starsLevelNumber++;
        }

        // Reads level1Stars into StarsImages[0], the same pairing as the loop's first pass. It
        // requires StarsImages to have at least one entry.
        if (PlayerPrefs.GetInt("level1Stars") == 0)
		{
			StarsImages[0].GetComponent<Image>().sprite = stars0;
		}else if (PlayerPrefs.GetInt("level1Stars") == 1)
		{
			StarsImages[0].GetComponent<Image>().sprite = stars1;
		}else if (PlayerPrefs.GetInt("level1Stars") == 2)
		{
			StarsImages[0].GetComponent<Image>().sprite = stars2;
		}else if (PlayerPrefs.GetInt("level1Stars") == 3)
		{
			StarsImages[0].GetComponent<Image>().sprite = stars3;
		}

    }


    /// <summary>
    /// Every LevelN handler runs the same steps in order: sound, hide animations, saved run state,
    /// then the delayed scene load. Only the scene name and the ship count stored under
    /// "level{N}Ships" differ, for example 5 here and 52 for level 12.
    /// </summary>
    public void Level1(){

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        // MoveOnPathScript reads CurrentLevel in its Start to pick enemy speed ranges. The key is
        // written here, before the delayed load, so the new scene sees it.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        PlayerPrefs.SetString("timer", "true");


		// Builds the key "level1Ships" and overwrites any default that LoadingSceneScript stored
		// under it.
		string keyName = "level" + 1 + "Ships"; // Unique key name for PlayerPrefs
		PlayerPrefs.SetInt(keyName, 5);

        // Both per-run counters are reset to zero so that each attempt starts from nothing.
        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        // LoadScene by name needs a scene with that name, Scene1 to Scene12 across these handlers,
        // in the build settings.
        StartCoroutine(SceneNumber("Scene1"));
    }

    public void Level2(){

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 2);
        PlayerPrefs.SetString("timer", "true");

		string keyName = "level" + 2 + "Ships"; // Unique key name for PlayerPrefs
		PlayerPrefs.SetInt(keyName, 10);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene2"));
    }

    public void Level3(){

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 3);
        PlayerPrefs.SetString("timer", "true");

        string keyName = "level" + 3 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 15);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene3"));
    }

    public void Level4()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 4);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 4 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 20);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene4"));
    }

    public void Level5(){

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 5);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 5 + "Ships"; // Unique key name for PlayerPrefs
        // Levels 5 to 8 all store 18, so the ship count does not rise steadily with the level
        // number.
        PlayerPrefs.SetInt(keyName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene5"));
    }

    public void Level6()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 6);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 6 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene6"));
    }

    public void Level7()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 7);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 7 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene7"));
    }

    public void Level8()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 8);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 8 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene8"));
    }

    public void Level9()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 9);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 9 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 20);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene9"));
    }

    public void Level10()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 10);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 10 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 25);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene10"));
    }

    public void Level11()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 11);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 11 + "Ships"; // Unique key name for PlayerPrefs
        PlayerPrefs.SetInt(keyName, 30);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene11"));
    }

    public void Level12()
    {

        EffectSoundFunction();
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");

        PlayerPrefs.SetInt("CurrentLevel", 12);
        PlayerPrefs.SetString("timer", "true");


        string keyName = "level" + 12 + "Ships"; // Unique key name for PlayerPrefs
        // Level 12 stores 52, more than double the value stored for level 11.
        PlayerPrefs.SetInt(keyName, 52);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);

        StartCoroutine(SceneNumber("Scene12"));
    }

    /// <summary>
    /// Waits 0.28 s after the hide triggers are set, then replaces the current scene with the named
    /// one.
    /// </summary>
    IEnumerator SceneNumber (string sceneNumber)
    {

        yield return new WaitForSeconds(0.28f);
        SceneManager.LoadScene(sceneNumber);
    }

    /// <summary>
    /// Plays the click only when SoundEffects is exactly "true", the value SettingsManager writes.
    /// A missing key stays silent.
    /// </summary>
    void EffectSoundFunction()
    {
        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            buttonClickSound.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Plays backButtonSound under the same SoundEffects check that EffectSoundFunction applies.
    /// </summary>
    public void BackMainMenu(){

        if (PlayerPrefs.GetString("SoundEffects") == "true")
        {
            backButtonSound.GetComponent<AudioSource>().Play();
        }
        levelsPanelAnimation.SetTrigger("LevelPanelHide");
        backButtonAnimation.SetTrigger("BackButtonHide");
        StartCoroutine(BackButton());
    }

    /// <summary>
    /// Waits 0.4 s, longer than the 0.28 s level delay, before loading Main_Menu.
    /// </summary>
    IEnumerator BackButton()
    {
        yield return new WaitForSeconds(0.4f); 
        SceneManager.LoadScene("Main_Menu");
    }

}
