/*
 * On load hides every object in Part2 and shows one chosen at random; the integer Random.Range
 * excludes its upper bound, so any index from 0 to Length - 1 can be picked.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour {

    public GameObject[] Part2;

    void Start()
    {
        for (int i = 0; i < Part2.Length; i++)
        {
            Part2[i].SetActive(false);
        }

        int rnd = Random.Range(0, Part2.Length);
        Part2[rnd].SetActive(true);
    }
    void Update()
    {
    }
    
}
