/*
 * Runs level 12 as eight waves. Start stores the level and resets counters in PlayerPrefs. Each
 * FixedUpdate counts the active ships tagged for the current wave and switches on the next array
 * once that wave is thin enough. Stages alternate between allowing at most five remaining ships
 * and requiring full clearance. The test field holds the stage, from 0 to 7, so every wave starts
 * once and strictly in order.
 */
using UnityEngine;

public class Level12ShipsManager : MonoBehaviour
{
    public GameObject[] level12Ships2;
    public GameObject[] level12Ships3;
    public GameObject[] level12Ships4;
    public GameObject[] level12Ships5;
    public GameObject[] level12Ships6;
    public GameObject[] level12Ships7;
    public GameObject[] level12Ships8;
    private int test;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 12);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 12 + "Ships";
        // The concatenation yields the key "level12Ships", which is stored with the value 52.
        PlayerPrefs.SetInt(levelName, 52);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 12)
        {
            // On this stage, 6 active ships of the wave means nothing happens, while 5 or fewer
            // brings in the next wave.
            if (GameObject.FindGameObjectsWithTag("Level12Ships1").Length <= 5 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level12Ships2.Length; i++)
                {
                    level12Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            // This stage needs zero active ships of the wave before moving on.
            if (GameObject.FindGameObjectsWithTag("Level12Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level12Ships3.Length; i++)
                {
                    level12Ships3[i].SetActive(true);
                }
                test = 2;
            }
            if (GameObject.FindGameObjectsWithTag("Level12Ships3").Length <= 5 && test == 2)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level12Ships4.Length; i++)
                {
                    level12Ships4[i].SetActive(true);
                }
                test = 3;
            }
            // The checks run one after another within a single step. If a just-activated array is
            // empty, or none of its objects carries the tag checked next, the following stage
            // fires in the same FixedUpdate.
            if (GameObject.FindGameObjectsWithTag("Level12Ships4").Length == 0 && test == 3)
            {
                // This label repeats for stages four to seven, so the logged test value is what
                // tells the entries apart.
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level12Ships5.Length; i++)
                {
                    level12Ships5[i].SetActive(true);
                }
                test = 4;
            }
            if (GameObject.FindGameObjectsWithTag("Level12Ships5").Length <= 5 && test == 4)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level12Ships6.Length; i++)
                {
                    level12Ships6[i].SetActive(true);
                }
                test = 5;
            }
            if (GameObject.FindGameObjectsWithTag("Level12Ships6").Length == 0 && test == 5)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level12Ships7.Length; i++)
                {
                    level12Ships7[i].SetActive(true);
                }
                test = 6;
            }
            if (GameObject.FindGameObjectsWithTag("Level12Ships7").Length <= 5 && test == 6)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level12Ships8.Length; i++)
                {
                    level12Ships8[i].SetActive(true);
                }
                test = 7;
            }
        }
    }
}
