/*
 * Drives level 8 in three waves. Start writes the level, the timer flag and zeroed counters to
 * PlayerPrefs. Each FixedUpdate activates the next wave once no active ship carries the current
 * wave's tag, with test keeping the stages ordered.
 */
using UnityEngine;

public class Level8ShipsManager : MonoBehaviour
{
    public GameObject[] level8Ships2;
    public GameObject[] level8Ships3;
    private int test;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 8);
        // The flag is stored as the string "true", so it has to be read back with GetString.
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 8 + "Ships";
        PlayerPrefs.SetInt(levelName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 8)
        {
            // Once test becomes 1, this branch is never taken again, even if ships with this tag
            // reappear.
            if (GameObject.FindGameObjectsWithTag("Level8Ships1").Length == 0 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level8Ships2.Length; i++)
                {
                    level8Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            if (GameObject.FindGameObjectsWithTag("Level8Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level8Ships3.Length; i++)
                {
                    level8Ships3[i].SetActive(true);
                }
                test = 2;
            }
        }
    }
}
