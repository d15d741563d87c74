/*
 * Moves an object along a randomly chosen EditorPathScript path and loops through its waypoint
 * list without end. Start picks the path and a random speed whose range depends on the
 * CurrentLevel value saved by the level-select screen. Update then steps toward the current
 * waypoint, turns to face it and moves to the next waypoint once it is within reach.
 */
using UnityEngine;

public class MoveOnPathScript : MonoBehaviour
{

    public EditorPathScript[] pathToFollow;

    public int currentWayPointId = 0;
    public string pathName;

    Vector3 lastPosition;
    Vector3 currentPosition;

    EditorPathScript chosenPath;

    int pathIndex;

    public float speed = 5f;
    public float rotationSpeed = 5;
    float reachDistance = 1.0f; //if the path is large the speed should be lower

    private void Start()
    {
        lastPosition = transform.position; //get the objects position.

        // The int overload of Random.Range excludes its maximum, so any entry of pathToFollow can
        // be chosen. An empty array would make the next line fail.
        pathIndex = Random.Range(0, pathToFollow.Length);
        Debug.Log("path: " + pathIndex);
        chosenPath = pathToFollow[pathIndex];


        /// SPEEDS //////////////////////////////////////////////////////////////////////////////////////
        if (PlayerPrefs.GetInt("CurrentLevel") == 1)
        {
            // The int overload excludes the upper bound, so level 1 gets a speed of 3 to 6 and
            // levels 9 to 12 get 5 to 14. A CurrentLevel outside 1 to 12 keeps the inspector
            // speed.
            speed = Random.Range(3, 7);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 2)
        {
            speed = Random.Range(3, 10);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 3)
        {
            speed = Random.Range(3, 10);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 4)
        {
            speed = Random.Range(5, 10);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 5)
        {
            speed = Random.Range(5, 10);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 6)
        {
            speed = Random.Range(5, 12);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 7)
        {
            speed = Random.Range(5, 12);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 8)
        {
            speed = Random.Range(5, 12);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 9)
        {
            speed = Random.Range(5, 15);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 10)
        {
            speed = Random.Range(5, 15);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 11)
        {
            speed = Random.Range(5, 15);
        } else if (PlayerPrefs.GetInt("CurrentLevel") == 12)
        {
            speed = Random.Range(5, 15);
        }

        Debug.Log("speed: " + speed);
        // rotationSpeed is replaced by speed plus 5, so a speed of 6 gives 11, whatever the
        // inspector held.
        rotationSpeed = speed + 5;
        Debug.Log("rotationSpeed: " + rotationSpeed);
    }

    void Update()
    {
        // distance is measured before this frame's move, so the reach check uses the position from
        // the start of the frame.
        float distance = Vector3.Distance(chosenPath.pathObj[currentWayPointId].position, transform.position);

        transform.position = Vector3.MoveTowards(transform.position, chosenPath.pathObj[currentWayPointId].position, speed * Time.deltaTime);
        var rotation = Quaternion.LookRotation(chosenPath.pathObj[currentWayPointId].position - transform.position);
        // A Slerp factor of rotationSpeed * deltaTime eases the turn each frame, and a factor of 1
        // or more turns the object fully toward the target.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotationSpeed * Time.deltaTime);

        if (distance <= reachDistance)
        {
            currentWayPointId++;
        }

		// Wrapping to 0 closes the path into a loop, so the object heads from the last waypoint
		// back to the first.
		if (currentWayPointId >= chosenPath.pathObj.Count) {
			currentWayPointId = 0;
		}
	}
}
