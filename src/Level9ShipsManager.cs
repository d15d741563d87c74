/*
 * Runs level 9 in four waves. Start records the level and resets counters in PlayerPrefs. Each
 * FixedUpdate, once no active ship remains with the current wave's tag, switches on the next
 * wave's array, and test records the stage so waves start once and in order.
 */
using UnityEngine;

public class Level9ShipsManager : MonoBehaviour
{
    public GameObject[] level9Ships2;
    public GameObject[] level9Ships3;
    public GameObject[] level9Ships4;
    private int test;

    void Start()
    {
        PlayerPrefs.SetInt("CurrentLevel", 9);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 9 + "Ships";
        // The key becomes "level9Ships" and is stored with the value 20.
        PlayerPrefs.SetInt(levelName, 20);

        // Both counters restart at zero whenever this component starts.
        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }


    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 9)
        {
            if (GameObject.FindGameObjectsWithTag("Level9Ships1").Length == 0 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level9Ships2.Length; i++)
                {
                    level9Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            if (GameObject.FindGameObjectsWithTag("Level9Ships2").Length == 0 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level9Ships3.Length; i++)
                {
                    level9Ships3[i].SetActive(true);
                }
                test = 2;
            }
            // This is the final stage: afterwards test is 3, no branch matches, and later steps
            // only run the tag searches.
            if (GameObject.FindGameObjectsWithTag("Level9Ships3").Length == 0 && test == 2)
            {
                Debug.Log("Test4: " + test);
                for (int i = 0; i < level9Ships4.Length; i++)
                {
                    level9Ships4[i].SetActive(true);
                }
                test = 3;
            }
        }
    }
}
