/*
 * Runs level 10 as four waves. Start stores the level and resets counters in PlayerPrefs. Each
 * FixedUpdate then checks the current wave, and once no active ship with that wave's tag remains,
 * it activates the next wave's objects. The test field records the stage reached, so each wave is
 * switched on once and strictly in order.
 */
using UnityEngine;

public class Level10ShipsManager : MonoBehaviour
{
    public GameObject[] level10Ships2;
    public GameObject[] level10Ships3;
    public GameObject[] level10Ships4;
    /// <summary>
    /// Starts at 0 and becomes 1, 2 and 3 as waves two, three and four are activated.
    /// </summary>
    private int test;

    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 10);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 10 + "Ships";
        PlayerPrefs.SetInt(levelName, 25);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 10)
        {
            // FindGameObjectsWithTag counts only active objects, so destroyed ships drop out of
            // the count. The stage check keeps this branch from firing again.
            if (GameObject.FindGameObjectsWithTag("Level10Ships1").Length == 0 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level10Ships2.Length; i++)
                {
                    level10Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            if (GameObject.FindGameObjectsWithTag("Level10Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level10Ships3.Length; i++)
                {
                    level10Ships3[i].SetActive(true);
                }
                test = 2;
            }
            if (GameObject.FindGameObjectsWithTag("Level10Ships3").Length == 0 && test == 2)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level10Ships4.Length; i++)
                {
                    level10Ships4[i].SetActive(true);
                }
                test = 3;
            }
        }
    }
}
