/*
 * Spins the object every frame by per-second angles scaled by frame time; the Y and Z rates are
 * divided by 7, so the default Z of 140 turns 20 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
    public float angleXPerSecond;
    public float angleYPerSecond;
    public float angleZPerSecond = 140;

    // Update is called once per frame
    void Update () {
        transform.Rotate(
           angleXPerSecond* Time.deltaTime, angleYPerSecond* Time.deltaTime/7, angleZPerSecond* Time.deltaTime/7);
    }
}
