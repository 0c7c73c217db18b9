/*
 * Runs the level's countdown and end-of-level panels. Update counts down this level's entry in
 * TimeDuration while neither result panel is shown, and shows the failure panel and freezes time
 * at zero. It also consumes the static completed and isFail flags that ChkPoints sets from
 * triggers. A completed flag starts a short delay that adds 400 to the saved "db_score" and shows
 * the success panel, while Fail shows the failure panel, freezes time and mutes the gameplay
 * audio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameTordadex : MonoBehaviour {

    public AudioSource gaimplay;

public GameObject Pnl_Success;
public GameObject Pnl_Failure;
public GameObject Pnl_Pause;
public GameObject Pnl_OnScreen;
public GameObject Cnv_controls;
public Text totalscoreText;
public Text failureTotalScoreText;
public Text _time;
public Text _scor;
/// <summary>
/// Seconds allowed per level, indexed by the zero-based level number; the entry is decremented in
/// place, so it holds the time remaining.
/// </summary>
public float[] TimeDuration; 
int secondsLeft;
int indexLevel;
public static bool completed=false;
    public static bool isFail = false;

   void Start () {

        indexLevel = PlayerPrefs.GetInt("CurrentLevel");
        indexLevel = indexLevel-1;

        int scr = PlayerPrefs.GetInt("db_score");
        _scor.text = scr.ToString();

        Pnl_Success.SetActive(false);
        Pnl_Failure.SetActive(false);
        Pnl_Pause.SetActive(false);  
        Pnl_OnScreen.SetActive(true);
        Time.timeScale = 1; }


public void InstructionOk(){
Time.timeScale = 1;
print("hello");
    Pnl_OnScreen.SetActive(true);
    Cnv_controls.SetActive(true);
}




void Update()

{
    if ( ! Pnl_Success.gameObject.activeSelf && ! Pnl_Failure.gameObject.activeSelf)
	{
    TimeDuration[indexLevel] -=Time.deltaTime;
	// Ceil rounds up, so 0.2 s left still shows 1, and 0 appears only once the time has actually
	// run out.
	secondsLeft = (int)Mathf.Ceil (TimeDuration[indexLevel]);
	_time.text = secondsLeft.ToString ();
	}

	// After time runs out this branch runs again every frame, since secondsLeft is no longer updated.
	if (secondsLeft <= 0) {

		_time.text = "0";
		Pnl_Failure.SetActive (true);
        Cnv_controls.SetActive(false);
        Time.timeScale = 0;
	} 
    if(completed){
        // Each flag is cleared before acting, so the coroutine or Fail runs once per setting.
        completed = false;
        StartCoroutine(wait());
    }

    if(isFail){
        isFail = false;
        Fail();
    }

}

void OnCollisionEnter(Collision col)
{
	if (col.gameObject.tag == "Enemy") {
		Fail();
        Debug.Log("Don't you dare!!!");  
	}
}

void OnTriggerEnter(Collider col)
{
}




public void PauseButton(){
Pnl_Pause.SetActive(true);
Cnv_controls.SetActive(false);
Pnl_OnScreen.SetActive(false);
Time.timeScale = 0;
}

public void Play_Button(){
Pnl_Pause.SetActive(false);
Time.timeScale = 1;
Pnl_OnScreen.SetActive(true);
Cnv_controls.SetActive(true);
}

public void RateUsURL(){
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
}


public void ScoreSuccesss(){
    int sc = PlayerPrefs.GetInt("db_score") ;
    sc = sc+400;
    PlayerPrefs.SetInt("db_score", sc);
    print(sc.ToString());
    totalscoreText.text = sc.ToString() ;
    Pnl_OnScreen.SetActive(false);
    Cnv_controls.SetActive(false);
    Debug.Log("success AnimDelayed ScoreSuccess()");
}


public IEnumerator wait(){
    yield return new WaitForSeconds(0.75f);
    ScoreSuccesss();
    Pnl_Success.SetActive(true);
    gaimplay.mute = true;
}

    public void Fail(){

        Pnl_Failure.SetActive(true);
        Pnl_OnScreen.SetActive(false);
		Time.timeScale = 0;
        gaimplay.mute = true;

	}

}
