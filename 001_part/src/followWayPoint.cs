/*
 * Drives an opponent object around a looping path of child transforms. Awake reads the saved level
 * number from PlayerPrefs, activates the path objects for that level and picks one of them for
 * this object by its GameObject name. Start copies the path's direct children into a list. Update
 * then steers toward the current waypoint and moves to the next one once within one unit. If the
 * level or name matches no case, no path is assigned.
 */
using UnityEngine;

[System.Serializable]
public class followWayPoint : MonoBehaviour
{
	  public Transform[] spawnPointsArray;
	  private Transform spawnPoints;
	  private UnityScript.Lang.Array waypoint = new UnityScript.Lang.Array();
	  private float distance;
	  /// <summary>
	  /// Index into the array that Update rebuilds each frame, not into the waypoint list filled in
	  /// Start.
	  /// </summary>
	  private int waypointIndex;
	  public int hiz;
	  public Vector3 hi = Vector3.forward;
	  private int inputIndexLevel;
	
	  public void Awake ()
	{
		inputIndexLevel = PlayerPrefs.GetInt("CurrentLevel");
		if(inputIndexLevel == 4) {
			spawnPointsArray[0].gameObject.SetActive(true);
			spawnPointsArray[1].gameObject.SetActive(true);
			if(gameObject.name == "Oponent4") {
				spawnPoints = spawnPointsArray[0];
			}
			if(gameObject.name == "Oponent3") {
				spawnPoints = spawnPointsArray[1];
			}
		}
		if(inputIndexLevel == 6) {
			spawnPointsArray[2].gameObject.SetActive(true);
			spawnPointsArray[3].gameObject.SetActive(true);
			if(gameObject.name == "Oponent3") {
				spawnPoints = spawnPointsArray[2];
			}
			if(gameObject.name == "Oponent4") {
				spawnPoints = spawnPointsArray[3];
			}
		}
		if(inputIndexLevel == 10) {
			spawnPointsArray[4].gameObject.SetActive(true);
			spawnPointsArray[5].gameObject.SetActive(true);
			if(gameObject.name == "Oponent3") {
				spawnPoints = spawnPointsArray[4];
			}
			if(gameObject.name == "Oponent4") {
				spawnPoints = spawnPointsArray[5];
			}
		}
		// Levels 13 and 24 give their single path to every object running this script, whatever
		// its name.
		if(inputIndexLevel == 13) {
			spawnPointsArray[6].gameObject.SetActive(true);
			spawnPoints = spawnPointsArray[6];
		}
		if(inputIndexLevel == 15) {
			spawnPointsArray[7].gameObject.SetActive(true);
			spawnPointsArray[8].gameObject.SetActive(true);
			if(gameObject.name == "Oponent2") {
				spawnPoints = spawnPointsArray[7];
			}
			if(gameObject.name == "Oponent4") {
				spawnPoints = spawnPointsArray[8];
			}
		}
		if(inputIndexLevel == 18) {
			spawnPointsArray[9].gameObject.SetActive(true);
			spawnPointsArray[10].gameObject.SetActive(true);
			if(gameObject.name == "Oponent2") {
				spawnPoints = spawnPointsArray[9];
			}
			if(gameObject.name == "Oponent4") {
				spawnPoints = spawnPointsArray[10];
			}
		}
		if(inputIndexLevel == 21) {
			spawnPointsArray[11].gameObject.SetActive(true);
			spawnPointsArray[12].gameObject.SetActive(true);
			if(gameObject.name == "Oponent1") {
				spawnPoints = spawnPointsArray[11];
			}
			if(gameObject.name == "Oponent3") {
				spawnPoints = spawnPointsArray[12];
			}
		}
		if(inputIndexLevel == 24) {
			spawnPointsArray[13].gameObject.SetActive(true);
			spawnPoints = spawnPointsArray[13];
		}
	}
	
	public void Start ()
	{
		int index = 0;
		// Enumerating a Transform yields only its direct children.
		foreach (Transform spawnPoint in spawnPoints)
		{
			waypoint[index] = spawnPoint;
			index++;
		}

	}
	
	public void Update ()
	{
		// The result begins with spawnPoints itself, so index 0 targets the path root before its
		// children; deeper descendants are included too.
		Transform[] children = spawnPoints.GetComponentsInChildren<Transform>();
		distance = Vector3.Distance(transform.position, children[waypointIndex].position);
		transform.LookAt(children[waypointIndex].position);
		// Moves hi divided by hiz local units per frame, not scaled by frame time; e.g. forward
		// with hiz 10 gives 0.1 units.
		transform.Translate(hi / hiz);
		if (distance <= 1) {
			waypointIndex++;
		}
		// Wrapping to 0 makes the path loop.
		if (waypointIndex >= children.Length) {
			waypointIndex = 0;
		}
	}

}
