/*
 * Runs level 3 as three waves. Each FixedUpdate activates the next wave once the current tagged
 * wave has thinned, with test holding the stage. This class never writes CurrentLevel, so it acts
 * only while the stored value is already 3.
 */
using UnityEngine;

public class Level3ShipsManager : MonoBehaviour
{
    public GameObject[] level3Ships2;
    public GameObject[] level3Ships3;
    private int test;

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 3)
        {
            if (GameObject.FindGameObjectsWithTag("Level3Ships1").Length == 0 && test == 0)
            {
                Debug.Log("Test1: " + test);
                for (int i = 0; i < level3Ships2.Length; i++)
                {
                    level3Ships2[i].SetActive(true);
                }
                test = 1;
                Debug.Log("Test2: " + test);
            }
            // Wave three comes in when at most one ship of wave two is still active.
            if (GameObject.FindGameObjectsWithTag("Level3Ships2").Length <= 1 && test == 1)
            {
                Debug.Log("Test3: " + test);
                for (int i = 0; i < level3Ships3.Length; i++)
                {
                    level3Ships3[i].SetActive(true);
                }
                test = 2;
            }
        }

        
    }
}
