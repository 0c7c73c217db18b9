/*
 * Shows one random vehicle from each of three sets on load. The hiding loop and every Random.Range
 * call use vehicles1.Length, so vehicles2 and vehicles3 need at least that many entries.
 */
using UnityEngine;

public class TrafficSystem : MonoBehaviour {

	public GameObject[] vehicles1;
    public GameObject[] vehicles2;
    public GameObject[] vehicles3;

    void Start()
    {
        for (int i = 0; i < vehicles1.Length; i++)
        {
            vehicles1[i].SetActive(false);
            vehicles2[i].SetActive(false);
            vehicles3[i].SetActive(false);
        }

        int rnd = Random.Range(0, vehicles1.Length);
        vehicles1[rnd].SetActive(true);
        rnd = Random.Range(0, vehicles1.Length);
        vehicles2[rnd].SetActive(true);
        rnd = Random.Range(0, vehicles1.Length);
        vehicles3[rnd].SetActive(true);
    }
    void Update()
    {
    }
}
