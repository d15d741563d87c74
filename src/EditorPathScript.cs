using System.Collections.Generic;
using UnityEngine;

public class EditorPathScript : MonoBehaviour
{
    private Transform[] theArray;

    public Color rayColor = Color.white;
    public List<Transform> pathObj = new List<Transform>();


    void OnDrawGizmos()
    {
        Gizmos.color = rayColor;
        theArray = GetComponentsInChildren<Transform>(); //gets all the values and copies it into the array.
        pathObj.Clear();  //clear all the nodes inside the list.


        foreach (Transform path in theArray)
        {  //foreach type declaring a variable in the array on each value.
            if (path != transform)
            {
                pathObj.Add(path);
            }
        }
        for (int i = 0; i < pathObj.Count; i++)
        {    // Draw's the lines
            Vector3 position = pathObj[i].position;

            if (i > 0)
            {
                Vector3 previous = pathObj[i - 1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.3f);
            }
        }
    }
}
