/*
 * Sets up the gameplay scene's player and scene-change buttons. Start restores normal time, hides
 * every entry in Player and shows the one at Purchase.nextVal, the selection made on the purchase
 * screen. Fun_Restart reloads the current scene and the other handlers load menu scenes.
 */
using UnityEngine;

public class gameplay : MonoBehaviour {
    int indexLevel;
    public GameObject[] Player;
    bool completed;
	void Awake () {
	}

	void Start () {
        Time.timeScale = 1;


        for (int i=0; i<Player.Length; i++){
			Player[i].SetActive (false);
		}
		Player [Purchase.nextVal].SetActive (true);

        Debug.Log("Purchase "+Purchase.nextVal);
  	}

public void Mainmenu(){
    Application.LoadLevel("Mainmenu");
}

public void Fun_Restart(){
	Application.LoadLevel(Application.loadedLevel);
}

public void Fun_NextLevel(){
    Time.timeScale = 1;
    Application.LoadLevel("LevelSelection");
}

    public void RateUs()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
    }

	void Update () {
	}
    void MarkLevelCompleted()
    {

        Application.LoadLevel("LevelSelection");

    }
}
