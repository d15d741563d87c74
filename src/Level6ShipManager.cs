/*
 * Drives level 6 in three waves. Start writes the level number, the timer flag and zeroed counters
 * to PlayerPrefs. Each FixedUpdate counts the active ships under the current wave's tag and, once
 * the count is at or below its threshold, switches on the next array; test keeps each step single
 * and ordered.
 */
using UnityEngine;

public class Level6ShipManager : MonoBehaviour
{
    public GameObject[] level6Ships2;
    public GameObject[] level6Ships3;
    private int test;

    // Start is called before the first frame update
    private void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 6);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 6 + "Ships";
        PlayerPrefs.SetInt(levelName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 6)
        {
            // One remaining wave-one ship or fewer is enough to bring in wave two.
            if (GameObject.FindGameObjectsWithTag("Level6Ships1").Length <= 1 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level6Ships2.Length; i++)
                {
                    level6Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            // Two or fewer remaining wave-two ships trigger wave three.
            if (GameObject.FindGameObjectsWithTag("Level6Ships2").Length <= 2 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level6Ships3.Length; i++)
                {
                    level6Ships3[i].SetActive(true);
                }
                test = 2;
            }
        }
    }
}
