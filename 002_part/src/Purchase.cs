/*
 * Runs the vehicle selection and purchase screen. players holds the selectable vehicles and
 * heliPrice their prices under the same index, with nextVal as the selected index. Ownership is
 * stored in PlayerPrefs under each vehicle object's name as 1 once bought, and the shared
 * "db_score" total pays for it. Next and Back cycle the selection with wrap-around and
 * ButtonShowing swaps Buy and Play for the new choice. The buy and not-enough dialogs disable the
 * main buttons until they are closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Purchase : MonoBehaviour {

public GameObject Cnv_buy;
public GameObject Cnv_notEnough;
public GameObject btn_play;
public GameObject btn_buy;
public GameObject btn_next;
public GameObject btn_back;
public GameObject btn_home;
public GameObject btn_rateus;

/// <summary>
/// gameplay.Start activates Player[Purchase.nextVal], so gameplay's Player array must list the
/// vehicles in this order. Start sets it back to 0.
/// </summary>
public static int nextVal;

public Text txtPrice;
public Text _totalScore;

/// <summary>
/// Prices under the same index as players; Update reads heliPrice[nextVal] every frame, so it needs
/// at least as many entries.
/// </summary>
public int[] heliPrice;
public GameObject[] players;
public int BuyHeli;
/// <summary>
/// Heights recorded in Start and restored on each selection; its fixed size of 6 limits players to
/// six entries.
/// </summary>
float[] bikePosY = new float[6];


	void Start () {

        int scr = PlayerPrefs.GetInt("db_score");
        _totalScore.text = scr.ToString();


        nextVal = 0;
        btn_next.SetActive(true);
        btn_back.SetActive(true);
        btn_home.SetActive(true);
        btn_rateus.SetActive(true);
        Cnv_buy.SetActive(false);
        Cnv_notEnough.SetActive(false);
        btn_buy.SetActive(false);

		for(int i=0; i<players.Length; i++){
			players[i].SetActive (false);
            bikePosY[i] = players[i].transform.position.y;
		}
		players[0].SetActive (true);

		 // PlayerPrefs.GetInt returns 0 for a missing key, so a vehicle never bought reads as not
		 // owned.
		 BuyHeli= PlayerPrefs.GetInt(players[nextVal].name);
	  print(nextVal +"Start---buyheli:"+BuyHeli);
	}
	

	

	public void Fun_PlayMadlevel(){
		Application.LoadLevel("LevelSelection");
	}

	public void Fun_Home(){
      Application.LoadLevel("mainmenu");
	}


    public void rateUrl(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
    }

    void Fun_MainPanelbuttons_On(){
        btn_next.gameObject.GetComponent<Button>().enabled=true;
        btn_back.gameObject.GetComponent<Button>().enabled=true;
        btn_home.gameObject.GetComponent<Button>().enabled=true;
        btn_rateus.gameObject.GetComponent<Button>().enabled=true;
    }
    void Fun_MainPanelbuttons_Off(){
        btn_next.gameObject.GetComponent<Button>().enabled=false;
        btn_back.gameObject.GetComponent<Button>().enabled=false;
        btn_home.gameObject.GetComponent<Button>().enabled=false;
        btn_rateus.gameObject.GetComponent<Button>().enabled=false;
    }




	public void Fun_Next(){
		players [nextVal].SetActive (false);
		nextVal++;
		// Example with 4 vehicles: from index 3, nextVal becomes 4 and wraps to 0, and Fun_Back
		// wraps 0 back to 3.
		if (nextVal > players.Length - 1) {
			nextVal = 0;
		}

        ButtonShowing();

        players[nextVal].transform.position = new Vector3(players[nextVal].transform.position.x, bikePosY[nextVal], players[nextVal].transform.position.z);
        
	}

	public void Fun_Back(){
		players [nextVal].SetActive (false);
		nextVal--;
		if (nextVal < 0) {
			nextVal = players.Length-1;
		}
        ButtonShowing();

        players[nextVal].transform.position = new Vector3(players[nextVal].transform.position.x, bikePosY[nextVal], players[nextVal].transform.position.z);
        
    }

    void ButtonShowing(){
        BuyHeli = PlayerPrefs.GetInt(players[nextVal].name);
        print(nextVal +"Next---buyheli:"+BuyHeli);
        print(players[nextVal].name);
        // Index 0 is offered for play whatever its stored flag.
        if (nextVal > 0)
        {
            if (BuyHeli == 0)
            {
                btn_buy.SetActive(true);
                btn_play.SetActive(false);

            }
            if (BuyHeli == 1)
            {
                btn_buy.SetActive(false);
                btn_play.SetActive(true);
            }
        }
        else
        {

            btn_play.SetActive(true);
            btn_buy.SetActive(false);
        }
    }




    public void Fun_show(){
        int scr = PlayerPrefs.GetInt("db_score") ;
        // Only picks which dialog to show; Fun_Buy checks the score again and deducts the price.
        if(scr>=heliPrice[nextVal]){
             Cnv_buy.SetActive(true);
             
        }
        else{
            Cnv_notEnough.SetActive(true);
        }
        btn_buy.SetActive(false);

        Debug.Log("Fun_show has executed itself.");
        Fun_MainPanelbuttons_Off();

    }
    public void Fun_WatchLater(){
        Cnv_notEnough.SetActive(false);
        btn_buy.SetActive(true);
        btn_play.SetActive(false);
        btn_next.SetActive(true);
        Fun_MainPanelbuttons_On();
    }

    public void Fun_DontBuy(){
        Cnv_buy.SetActive(false);
        btn_buy.SetActive(true);
        btn_play.SetActive(false);
        Fun_MainPanelbuttons_On();
    }

    public void Fun_Buy(){
        int scr = PlayerPrefs.GetInt("db_score") ;
		if (scr >= heliPrice [nextVal]) 
        {
            scr = scr - heliPrice[nextVal];
            PlayerPrefs.SetInt("db_score", scr);
			PlayerPrefs.SetInt(players[nextVal].name,1);
			BuyHeli =PlayerPrefs.GetInt(players[nextVal].name);

			_totalScore.text = scr.ToString();
			Debug.Log("Bought S="+BuyHeli+"Scor: "+ scr);
			Cnv_buy.SetActive(false);
            btn_play.SetActive(true);
            Fun_MainPanelbuttons_On();
		} 
        else 
        {
			print("Score is lesser");
            Cnv_notEnough.SetActive(true);
		}

    }

    public void Watchvi(){


    }

    /// <summary>
    /// Fun_Next and Fun_Back hide the old vehicle without showing the new one; this per-frame
    /// activation is what makes the selected vehicle appear, along with its price.
    /// </summary>
    void Update () {
    txtPrice.text = heliPrice[nextVal].ToString ();
    players[nextVal].SetActive(true);
     
	}
}
