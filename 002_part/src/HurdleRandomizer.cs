/*
 * Shows one hurdle variant chosen at random on load: every entry is hidden, then the integer
 * Random.Range, whose upper bound is exclusive, picks an index from 0 to Length - 1.
 */
using UnityEngine;

public class HurdleRandomizer : MonoBehaviour {

	public GameObject[] hurdleRandomizer;


	void Start () {

		for(int i=0; i<hurdleRandomizer.Length; i++){
			hurdleRandomizer[i].SetActive (false);
		}

		int rnd = Random.Range (0, hurdleRandomizer.Length);
		hurdleRandomizer [rnd].SetActive (true);
	}
	

	void Update () {
	
	}
}
