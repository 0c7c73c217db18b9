/*
 * Five seconds after start, shows the rate window once per run, pausing time until now or Later
 * hides it.
 */
using UnityEngine;
using System.Collections;

public class RateUs : MonoBehaviour {
	
	public GameObject RateUsWindow;
	public static bool rate;

	
	// Use this for initialization
	void Start () {
		RateUsWindow.SetActive (false);
		StartCoroutine (wait ());
	}
	
	IEnumerator wait(){

		// Scaled time, so this wait stalls while timeScale is 0.
		yield return new WaitForSeconds (5f);

		if (!rate) {

			rate = true;
			RateUsWindow.SetActive(true);
			Time.timeScale = 0f;

		}
	}
	
	public void now()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
		RateUsWindow.SetActive(false);
		Time.timeScale = 1f;
	}
	
	public void Later()
	{
		RateUsWindow.SetActive (false);
		Time.timeScale = 1f;
	}
	
	public void FaceBook()
	{
	}

}
