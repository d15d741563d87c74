/*
 * Runs level 4 as four waves. Start stores the level and resets counters in PlayerPrefs. Each
 * FixedUpdate switches on the next wave once the current wave's tagged, active ships are gone,
 * using test to keep the stages in order and each wave single.
 */
using UnityEngine;

public class Level4ShipsManager : MonoBehaviour
{
    public GameObject[] level4Ships2;
    public GameObject[] level4Ships3;
    public GameObject[] level4Ships4;
    private int test;

    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 4 + "Ships";
        // The key becomes "level4Ships" and is stored with the value 20.
        PlayerPrefs.SetInt(levelName, 20);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }


    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 4)
        {
            if (GameObject.FindGameObjectsWithTag("Level4Ships1").Length == 0 && test == 0)
            {
                for (int i = 0; i < level4Ships2.Length; i++)
                {
                    level4Ships2[i].SetActive(true);
                }
                test = 1;
            }
            if (GameObject.FindGameObjectsWithTag("Level4Ships2").Length == 0 && test == 1)
            {
                for (int i = 0; i < level4Ships3.Length; i++)
                {
                    level4Ships3[i].SetActive(true);
                }
                test = 2;
            }
            // The last stage tolerates one remaining ship: with 2 active nothing happens, and at 1
            // or 0 wave four appears.
            if (GameObject.FindGameObjectsWithTag("Level4Ships3").Length <= 1 && test == 2)
            {
                for (int i = 0; i < level4Ships4.Length; i++)
                {
                    level4Ships4[i].SetActive(true);
                }
                test = 3;
            }
        }
    }
}
