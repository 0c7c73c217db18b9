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
    int prefabIndex;

    public List<GameObject> currentPlanes;

    void Start () {
    }
   
    void AddRoom(float farthestRoomEndZ,int prefabIndex)
    {
        var room = (GameObject)Instantiate(prefab[prefabIndex]);
        room.transform.position = new Vector3(0, 0, nextCenter);
        
        currentPlanes.Add(room);
    }
    void GenerateRoomIfRequired()
    {
        List<GameObject> roomsToRemove = new List<GameObject>();
        var addRooms = true;
        var playerZ = transform.position.z;
        var removeRoomZ = cam.transform.position.z - 50;
        var addRoomZ = transform.position.z + aheadLimitOffset;
        float farthestRoomEndZ = 0;

        // nextCenter and prefabIndex keep their values from the last room in the list, and those set
        // where and what AddRoom spawns. Example: last room at z = 100 with a picked width of 50
        // gives nextCenter 150. With the player at z = 0 and aheadLimitOffset 250, nothing passes
        // 250, so a room is added at 150.
        foreach (var room in currentPlanes)
        {

            prefabIndex = Random.Range(0, prefab.Length);
            var roomWidth = room.transform.FindChild("GameObject").localScale.z;
            width = prefab[prefabIndex].transform.FindChild("GameObject").localScale.z;
            
            nextCenter = room.transform.position.z + width;

            if (nextCenter > addRoomZ)
                addRooms = false;
            if (nextCenter < removeRoomZ)
                roomsToRemove.Add(room);

            farthestRoomEndZ = Mathf.Max(farthestRoomEndZ, nextCenter);
        }

        // Removal happens after the loop because a List cannot change during foreach.
        foreach (var room in roomsToRemove){
            currentPlanes.Remove(room);
            Destroy(room);
        }

        if (addRooms)
            
            AddRoom(nextCenter,prefabIndex);
    }
    // Update is called once per frame
    void Update() {
        GenerateRoomIfRequired();
    }
}
