/*
 * Counts bonus contacts and ends the level through the popUpWindow singleton, handling collisions
 * and triggers the same way. A third bonus or a "park" contact calls LevelUp, and a "fall" contact
 * calls LevelFail; each first sets gameEnd.
 */
using UnityEngine;
using System.Collections;

public class PopUpShow : MonoBehaviour {

	private int bonus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "bonus") {

			bonus ++;
			// Equality rather than >= makes the level-up fire only on the third bonus, since later
			// bonuses push the count past 3.
			if(bonus == 3)
			{
				StartCoroutine ( waitForAnimation() );
				popUpWindow.instance.gameEnd = true;
				popUpWindow.instance.LevelUp();
			}
				
		}

		if (col.gameObject.tag == "park") {
				StartCoroutine ( waitForAnimation() );
				popUpWindow.instance.gameEnd = true;
				popUpWindow.instance.LevelUp();
		}
		if (col.gameObject.tag == "fall") {
			StartCoroutine ( waitForAnimation() );
			popUpWindow.instance.gameEnd = true;
			popUpWindow.instance.LevelFail();
			
		}

	}

		/// <summary>
		/// Repeats the OnCollisionEnter rules for trigger colliders, and both share one bonus
		/// count.
		/// </summary>
		void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "bonus") {
			
			bonus ++;
			if(bonus == 3)
			{
				StartCoroutine ( waitForAnimation() );
				popUpWindow.instance.gameEnd = true;
				popUpWindow.instance.LevelUp();
			}
			
		}
		
		if (col.gameObject.tag == "park") {
			StartCoroutine ( waitForAnimation() );
			popUpWindow.instance.gameEnd = true;
			popUpWindow.instance.LevelUp();
		}
		if (col.gameObject.tag == "fall") {
			StartCoroutine ( waitForAnimation() );
			popUpWindow.instance.gameEnd = true;
			popUpWindow.instance.LevelFail();
			
		}
		
	}
	IEnumerator waitForAnimation()
	{
		yield return new WaitForSeconds(1.5f);
	}
}
