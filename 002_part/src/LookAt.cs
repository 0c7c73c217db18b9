/*
 * Points an arrow transform at the checkpoint the player should reach next. Start derives the
 * zero-based level index from the saved "CurrentLevel" value. Every frame, Update picks this
 * script's array for that level and aims Arrow at the entry whose index is ChkPoints.count. These
 * arrays are separate from those in ChkPoints, so they must list the same checkpoints in the same
 * order for the arrow to match the visible one.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
    public static int num=0;


	public Transform Arrow;
  
    int x;

    /// <summary>
    /// Zero-based index from the saved 1-based "CurrentLevel" value; it must agree with the index
    /// ChkPoints uses so that count refers to the same array.
    /// </summary>
    int indexLevel;

    /// <summary>
    /// Per-level targets read at index ChkPoints.count, which rises by one with each collected
    /// checkpoint. Transform.LookAt turns Arrow's forward axis toward the chosen entry's position.
    /// </summary>
    public GameObject[] level1;
    public GameObject[] level2;
    public GameObject[] level3;
    public GameObject[] level4;
    public GameObject[] level5;
    public GameObject[] level6;
    public GameObject[] level7;
    public GameObject[] level8;
    public GameObject[] level9;
    public GameObject[] level10;
    public GameObject[] level11;
    public GameObject[] level12;
    public GameObject[] level13;
    public GameObject[] level14;
    public GameObject[] level15;
    public GameObject[] level16;
    public GameObject[] level17;
    public GameObject[] level18;
    public GameObject[] level19;
    public GameObject[] level20;

    void Start () {

        indexLevel = PlayerPrefs.GetInt("CurrentLevel");
        indexLevel = indexLevel-1;

        }
	

	/// <summary>
	/// An index outside 0..19 matches no branch, so Arrow keeps whatever rotation it last had.
	/// </summary>
	void Update () {

        if(indexLevel == 0){
            Arrow.LookAt (level1[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 1){
            Arrow.LookAt (level2[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 2){
            Arrow.LookAt (level3[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 3){
            Arrow.LookAt (level4[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 4){
            Arrow.LookAt (level5[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 5){
            Arrow.LookAt (level6[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 6){
            Arrow.LookAt (level7[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 7){
            Arrow.LookAt (level8[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 8){
            Arrow.LookAt (level9[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 9){
            Arrow.LookAt (level10[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 10){
            Arrow.LookAt (level11[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 11){
            Arrow.LookAt (level12[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 12){
            Arrow.LookAt (level13[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 13){
            Arrow.LookAt (level14[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 14){
            Arrow.LookAt (level15[ChkPoints.count].transform.position);
        }
        else if(indexLevel == 15){
            Arrow.LookAt (level16[ChkPoints.count].transform.position);
        }
         else if(indexLevel == 16){
            Arrow.LookAt (level17[ChkPoints.count].transform.position);
        }
         else if(indexLevel == 17){
            Arrow.LookAt (level18[ChkPoints.count].transform.position);
        }
         else if(indexLevel == 18){
            Arrow.LookAt (level19[ChkPoints.count].transform.position);
        }
         else if(indexLevel == 19){
            Arrow.LookAt (level20[ChkPoints.count].transform.position);
        }
        
	}
}
