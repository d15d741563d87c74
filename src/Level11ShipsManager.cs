/*
 * Runs level 11 as four waves. Start stores the level and resets counters in PlayerPrefs. Each
 * FixedUpdate activates the next wave once the current one has thinned enough, and test holds the
 * stage so each wave starts once and in order.
 */
using UnityEngine;

public class Level11ShipsManager : MonoBehaviour
{
    public GameObject[] level11Ships2;
    public GameObject[] level11Ships3;
    public GameObject[] level11Ships4;
    private int test;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 11);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 11 + "Ships";
        PlayerPrefs.SetInt(levelName, 30);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 11)
        {
            // Wave two arrives while wave one still has up to five active ships: with 6 left
            // nothing happens, and at 5 the next wave is switched on.
            if (GameObject.FindGameObjectsWithTag("Level11Ships1").Length <= 5 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level11Ships2.Length; i++)
                {
                    level11Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            // Unlike waves one and three, wave two must be cleared completely before the next wave
            // appears.
            if (GameObject.FindGameObjectsWithTag("Level11Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level11Ships3.Length; i++)
                {
                    level11Ships3[i].SetActive(true);
                }
                test = 2;
            }
            if (GameObject.FindGameObjectsWithTag("Level11Ships3").Length <= 5 && test == 2)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level11Ships4.Length; i++)
                {
                    level11Ships4[i].SetActive(true);
                }
                test = 3;
            }
        }
    }
}
