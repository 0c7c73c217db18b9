/*
 * Scores a bike run by its forward travel, ends the run when the bike hits an "Enemy" object, and
 * drives the run's UI panels. Each frame Update recomputes the score from Z distance since Start
 * unless the static isFail flag is set. A collision sets that flag, and Update clears it and
 * starts a two-second coroutine that saves scores to PlayerPrefs, then freezes time and shows the
 * failure panel. Pause, resume and restart switch Time.timeScale, volume and panels together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BikeSystems : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads. Update
    /// clears it before starting the coroutine, so one collision starts one coroutine.
    /// </summary>
    public static bool isFail = false;


    public Text scoreText;
    public BikeCamera bikeCam;

    float bikeStartingPosZ;
    float tempPosZ;
    float _time;
    int runScore;

    public GameObject Pnl_Failure;
    public GameObject Pnl_Pause;
    public GameObject Pnl_OnScreen;
    public GameObject Cnv_controls;

    public Text failureTotalScoreText;
    public Text _timetext;
    public Text highScore;
    public Text _scorScreen;

    public float[] TimeDuration;

    int tym;
    int indexLevel;

    void Start()
    {
        AudioListener.volume = 0.75f;
        // GetInt returns 0 when no high score has been saved yet.
        _timetext.text = PlayerPrefs.GetInt("db_highScore").ToString();
        Pnl_Failure.SetActive(false);
        Pnl_Pause.SetActive(false);
        Pnl_OnScreen.SetActive(true);
        bikeStartingPosZ = gameObject.transform.position.z;
        // Time.timeScale is global and survives scene loads, so a 0 left by a pause or a failure
        // would otherwise freeze this run.
        Time.timeScale = 1;
    }

    void Update()
    {
        if (gameObject.transform.position.z == tempPosZ)
        {
        }


        if (isFail)
        {
            isFail = false;
            StartCoroutine(wait());
        }
        else
        {
            ScoreCalculator();

        }



    }

    private void FixedUpdate()
    {
        tempPosZ = gameObject.transform.position.z;
    }


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Wall"))
        {
            print("Wall");
            // eulerAngles.y lies in [0, 360). A yaw within 60 degrees of straight ahead (0–60 or
            // 300–360) is ignored. A yaw of, for example, 90 degrees falls through to the reset.
            if (gameObject.transform.eulerAngles.y >= 0 && gameObject.transform.eulerAngles.y <= 60)
            {
            }
            else if (gameObject.transform.eulerAngles.y >= 300 && gameObject.transform.eulerAngles.y <= 360)
            {
            }
            else
            {
                print("Reset********************************************************");
                bikeCam.RestBike();
            }

        }
        if (col.gameObject.CompareTag("Enemy"))
        {
            isFail = true;
        }

    }
    /// <summary>
    /// Repeats the wall check on every physics step while contact lasts, so a bike that turns out
    /// of range while touching a wall is still reset.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.CompareTag("Wall"))
        {
            print("Wall");
            if (gameObject.transform.eulerAngles.y >= 0 && gameObject.transform.eulerAngles.y <= 60)
            {   
            }
            else if (gameObject.transform.eulerAngles.y >= 300 && gameObject.transform.eulerAngles.y <= 360)
            {
            }
            else
            {
                print("Reset********************************************************");
                bikeCam.RestBike();
            }

        }

    }


    void ScoreCalculator()
    {
        float distanceZ = gameObject.transform.position.z - bikeStartingPosZ;

        // Two units of travel make one point. For example, 25 units gives 12.5, which the int cast
        // truncates to 12.
        runScore = (int)(distanceZ / 2);
        scoreText.text = runScore.ToString();
        _scorScreen.text = runScore.ToString();
    }



    /// <summary>
    /// Adds this run to the cumulative db_score. It replaces the high score only when this run is
    /// strictly greater, so a tie keeps the stored value.
    /// </summary>
    public void ScoreSuccesss()
    {
        AudioListener.volume = 0;
        int totalScore = PlayerPrefs.GetInt("db_score");
        totalScore = totalScore + runScore;
        int bestScore = PlayerPrefs.GetInt("db_highScore");

        if (runScore > bestScore)
        {
            PlayerPrefs.SetInt("db_highScore", runScore);
            highScore.text = runScore.ToString();
        }
        else
        {
            highScore.text = bestScore.ToString();
        }

        PlayerPrefs.SetInt("db_score", totalScore);
        print(totalScore.ToString());


        failureTotalScoreText.text = totalScore.ToString();
        Pnl_OnScreen.SetActive(false);
        Cnv_controls.SetActive(false);

        Debug.Log("success AnimDelayed ScoreSuccess()");

    }




    public IEnumerator wait()
    {
        // WaitForSeconds uses scaled time, so pausing during the delay holds the failure screen
        // back until play resumes.
        yield return new WaitForSeconds(2);

        ScoreSuccesss();

        Time.timeScale = 0;
        Pnl_Failure.SetActive(true);
    }




    public void PauseButton()
    {
        AudioListener.volume = 0;
        Pnl_Pause.SetActive(true);
        Cnv_controls.SetActive(false);
        Pnl_OnScreen.SetActive(false);
        Time.timeScale = 0;


    }

    public void Play_Button()
    {
        AudioListener.volume = 0.75f;
        Pnl_Pause.SetActive(false);
        Time.timeScale = 1;
        Pnl_OnScreen.SetActive(true);
        Cnv_controls.SetActive(true);

    }
    public void Mainmenu()
    {
        SceneManager.LoadScene("Mainmenu");
    }
    public void Fun_Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
   public void RateUs()
   {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikerun");
   }
}
