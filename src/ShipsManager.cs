/*
 * Activates the level2Ships objects once, after no active object tagged Level2Ships remains while
 * CurrentLevel is 2; test stops this from repeating.
 */
using UnityEngine;

public class ShipsManager : MonoBehaviour
{
    public GameObject[] level2Ships;
    private int test;

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == 2)
        {
            if (GameObject.FindGameObjectsWithTag("Level2Ships").Length == 0 && test == 0)
            {
                for (int i = 0; i < level2Ships.Length; i++)
                {
                    level2Ships[i].SetActive(true);
                }
                test = 1;
            }
        }
    }
}
