/*
 * Drives level 7 in three waves. Start writes the level, the timer flag and zeroed counters to
 * PlayerPrefs. Each FixedUpdate activates the next wave only after every active ship with the
 * current tag is gone, with test holding the stage.
 */
using UnityEngine;

public class Level7ShipsManager : MonoBehaviour
{
    public GameObject[] level7Ships2;
    public GameObject[] level7Ships3;
    private int test;

    // Start is called before the first frame update
    void Start()
    {
        // FixedUpdate advances the waves only while this stored value stays 7.
        PlayerPrefs.SetInt("CurrentLevel", 7);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 7 + "Ships";
        PlayerPrefs.SetInt(levelName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 7)
        {
            // Only active objects are found, so the still-inactive later waves don't count here.
            // The test check stops this branch from repeating.
            if (GameObject.FindGameObjectsWithTag("Level7Ships1").Length == 0 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level7Ships2.Length; i++)
                {
                    level7Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            if (GameObject.FindGameObjectsWithTag("Level7Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level7Ships3.Length; i++)
                {
                    level7Ships3[i].SetActive(true);
                }
                test = 2;
            }
        }
    }
}
