/*
 * Runs level 5 as three waves. Start stores the level and resets counters, and each FixedUpdate
 * activates the next wave once few enough active ships carry the current wave's tag. The test
 * field keeps the stages in order.
 */
using UnityEngine;

public class Level5ShipsManager : MonoBehaviour
{
    public GameObject[] level5Ships2;
    public GameObject[] level5Ships3;
    private int test;

    // Start is called before the first frame update
    void Start()
    {
        
        PlayerPrefs.SetInt("CurrentLevel", 5);
        PlayerPrefs.SetString("timer", "true");

        string levelName = "level" + 5 + "Ships";
        PlayerPrefs.SetInt(levelName, 18);

        PlayerPrefs.SetInt("ShipsDestroyed", 0);
        PlayerPrefs.SetInt("CoinsGained", 0);
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 5)
        {
            // Wave two starts while up to one wave-one ship is still active.
            if (GameObject.FindGameObjectsWithTag("Level5Ships1").Length <= 1 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level5Ships2.Length; i++)
                {
                    level5Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            // Wave three starts with up to two wave-two ships active: 3 left means waiting, and 2
            // triggers the next wave.
            if (GameObject.FindGameObjectsWithTag("Level5Ships2").Length <= 2 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level5Ships3.Length; i++)
                {
                    level5Ships3[i].SetActive(true);
                }
                test = 2;
            }
        }
    }
}
