using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns rooms ahead along z and destroys those behind the camera. Each prefab needs a child named
/// "GameObject" whose z scale gives its length.
/// </summary>
public class Script : MonoBehaviour {

    public GameObject cam;
    public float aheadLimitOffset = 250;

    public GameObject[] prefab;
    float nextCenter = 0;
    float width;
    float viewMinPoint;
    int temp;

    public List<GameObject> currentPlanes;

    void Start () {
    }
   
    void AddRoom(float farthestRoomEndX,int temp)
    {
        var room = (GameObject)Instantiate(prefab[temp]);
        room.transform.position = new Vector3(0, 0, nextCenter);
        
        currentPlanes.Add(room);
    }
    void GenerateRoomIfRequired()
    {
        List<GameObject> roomsToRemove = new List<GameObject>();
        var addRooms = true;
        var playerX = transform.position.z;
        var removeRoomX = cam.transform.position.z - 50;
        var addRoomX = transform.position.z + aheadLimitOffset;
        float farthestRoomEndX = 0;

        // nextCenter and temp keep their values from the last room in the list, and those set
        // where and what AddRoom spawns. Example: last room at z = 100 with a picked width of 50
        // gives nextCenter 150. With the player at z = 0 and aheadLimitOffset 250, nothing passes
        // 250, so a room is added at 150.
        foreach (var room in currentPlanes)
        {

            temp = Random.Range(0, prefab.Length);
            var roomWidth = room.transform.FindChild("GameObject").localScale.z;
            width = prefab[temp].transform.FindChild("GameObject").localScale.z;
            
            nextCenter = room.transform.position.z + width;

            if (nextCenter > addRoomX)
                addRooms = false;
            if (nextCenter < removeRoomX)
                roomsToRemove.Add(room);

            farthestRoomEndX = Mathf.Max(farthestRoomEndX, nextCenter);
        }

        // Removal happens after the loop because a List cannot change during foreach.
        foreach (var room in roomsToRemove){
            currentPlanes.Remove(room);
            Destroy(room);
        }

        if (addRooms)
            
            AddRoom(nextCenter,temp);
    }
    // Update is called once per frame
    void Update() {
        GenerateRoomIfRequired();
    }
}
