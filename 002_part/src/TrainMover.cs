/*
 * Activates one of two trains at random and moves it along X every frame, train 0 in the positive
 * direction and train 1 in the negative. Start hides only the first two entries, and Update moves
 * only indices 0 and 1.
 */
using UnityEngine;

public class TrainMover : MonoBehaviour {
    public GameObject[] trains;
    int randomIndex;

    public Transform train0;
    public Transform train1;
    
    public float distPerSec=0.1f;

    void Start () {

        train0 = trains[0].transform;
        train1 = trains[1].transform;

        trains[0].SetActive(false);
        trains[1].SetActive(false);
 
        randomIndex = Random.Range(0, trains.Length);
        trains[randomIndex].SetActive(true);

        float x = trains[randomIndex].transform.position.x;
        print(x + " = x & randomIndex =" + randomIndex);
    }
    

    void Update () {

        if(randomIndex ==0){
        // distPerSec is added once per frame with no frame time applied, so at 60 frames per
        // second the default 0.1 moves 6 units per second.
        trains[0].transform.position = new Vector3(distPerSec+trains[0].transform.position.x, trains[0].transform.position.y,trains[0].transform.position.z);

        }
        else if(randomIndex ==1){
            trains[1].transform.position = new Vector3(-distPerSec+trains[1].transform.position.x, trains[1].transform.position.y,trains[1].transform.position.z);
        }
    }

}
