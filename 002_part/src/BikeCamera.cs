using UnityEngine;

public class BikeCamera : MonoBehaviour {

    public Transform bike;

    /// <summary>
    /// BikeSystems calls this when the bike touches a Wall heading more than 60 degrees off
    /// forward: the bike is turned back to face forward.
    /// </summary>
    public void RestBike () {
        bike.rotation = Quaternion.identity;
    }
}
