/*
 * Steps the player through a level's checkpoints in a fixed order and reports enemy hits and
 * parking to GameTordadex. Start turns the saved "CurrentLevel" value into a zero-based index,
 * picks that level's array, hides every checkpoint but the first and records the array length.
 * Each CheckPoint trigger then hides the current entry, raises the static count and shows the next
 * one. Update sets isCollected once count reaches checkpointCount - 1, and only then does a
 * Parking trigger set GameTordadex.completed, while Enemy triggers set GameTordadex.isFail. LookAt
 * reads the same static count every frame to aim its arrow, so both scripts advance together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChkPoints : MonoBehaviour {

    /// <summary>
    /// Zero-based level index set in Start. It selects the array in Start and again in
    /// OnTriggerEnter, so both branch chains must map the same index to the same array.
    /// </summary>
    int indexLevel;
    /// <summary>
    /// Control canvas and on-screen panel, switched on at the end of Start and again by
    /// InstructionOk.
    /// </summary>
    public GameObject Cnv_controls;
    public GameObject pnl_onscreen;

    /// <summary>
    /// One array per level, listed in the order the checkpoints must be taken, with entry 0 shown
    /// first. LookAt aims at entry ChkPoints.count of its own per-level arrays, so its arrow
    /// matches the shown checkpoint only if those arrays list the same objects in the same order.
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

    /// <summary>
    /// Length of the chosen level's array, used by the completion test in Update.
    /// </summary>
    int checkpointCount=0;
    /// <summary>
    /// Static index of the checkpoint now shown, shared with LookAt, and also the number of
    /// collections made so far. Static fields keep their values across scene loads, so Start resets
    /// this and isCollected on every load.
    /// </summary>
    public static int count;
    /// <summary>
    /// Static gate for the Parking trigger; once Update sets it, nothing but Start clears it.
    /// </summary>
    public static bool isCollected=false;
    /// <summary>
    /// Must run before the first trigger contact, since it picks the array, shows the first
    /// checkpoint and sets the counters that OnTriggerEnter and Update rely on.
    /// </summary>
    void Start () {

        // "CurrentLevel" is 1-based, so level 1 maps to indexLevel 0 and the level1 array. A value
        // outside 1..20 matches no branch and leaves checkpointCount at 0. Then count can never
        // equal -1 in Update, so parking never completes the level.
        indexLevel = PlayerPrefs.GetInt("CurrentLevel");
        indexLevel = indexLevel-1;
        print("Level Manager Argument: "+indexLevel);
        isCollected=false;
        checkpointCount=0;
        count = 0;
        // Each branch hides every checkpoint and then shows only the first, so the chosen array
        // must hold at least one entry. checkpointCount keeps its length for the completion test in
        // Update.
        if(indexLevel == 0){
            for(int i=0;i<level1.Length; i++){
                level1[i].SetActive(false);
            }
            level1[0].SetActive(true);
            checkpointCount = level1.Length;
        }
        else if(indexLevel == 1){
            for(int i=0;i<level2.Length; i++){
                level2[i].SetActive(false);
                }
                level2[0].SetActive(true);
                checkpointCount = level2.Length;
        }
        else if(indexLevel == 2){
            for(int i=0;i<level3.Length; i++){
                level3[i].SetActive(false);
                }
                level3[0].SetActive(true);
                checkpointCount = level3.Length;
        }

       else if(indexLevel == 3){
            for(int i=0;i<level4.Length; i++){
                level4[i].SetActive(false);
                }
                level4[0].SetActive(true);
                checkpointCount = level4.Length;
        }
       else if(indexLevel == 4){
            for(int i=0;i<level5.Length; i++){
                level5[i].SetActive(false);
                }
                level5[0].SetActive(true);
                checkpointCount = level5.Length;
        }
        else if(indexLevel == 5){
            for(int i=0;i<level6.Length; i++){
                level6[i].SetActive(false);
                }
                level6[0].SetActive(true);
                checkpointCount = level6.Length;
        }
        else if(indexLevel == 6){
            for(int i=0;i<level7.Length; i++){
                level7[i].SetActive(false);
                }
                level7[0].SetActive(true);
                checkpointCount = level7.Length;
        }
        else if(indexLevel == 7){
            for(int i=0;i<level8.Length; i++){
                level8[i].SetActive(false);
                }
                level8[0].SetActive(true);
                checkpointCount = level8.Length;
        }
        else if(indexLevel == 8){
            for(int i=0;i<level9.Length; i++){
                level9[i].SetActive(false);
                }
                level9[0].SetActive(true);
                checkpointCount = level9.Length;
        }
        else if(indexLevel == 9){
            for(int i=0;i<level10.Length; i++){
                level10[i].SetActive(false);
                }
                level10[0].SetActive(true);
                checkpointCount = level10.Length;
        }
        else if(indexLevel == 10){
            for(int i=0;i<level11.Length; i++){
                level11[i].SetActive(false);
                }
                level11[0].SetActive(true);
                checkpointCount = level11.Length;
        }
        else if(indexLevel == 11){
            for(int i=0;i<level12.Length; i++){
                level12[i].SetActive(false);
                }
                level12[0].SetActive(true);
                checkpointCount = level12.Length;
        }
       else if(indexLevel == 12){
            for(int i=0;i<level13.Length; i++){
                level13[i].SetActive(false);
                }
                level13[0].SetActive(true);
                checkpointCount = level13.Length;
        }
       else if(indexLevel == 13){
            for(int i=0;i<level14.Length; i++){
                level14[i].SetActive(false);
                }
                level14[0].SetActive(true);
                checkpointCount = level14.Length;
        }
        else if(indexLevel == 14){
            for(int i=0;i<level15.Length; i++){
                level15[i].SetActive(false);
                }
                level15[0].SetActive(true);
                checkpointCount = level15.Length;
        }
        else if(indexLevel == 15){
            for(int i=0;i<level16.Length; i++){
                level16[i].SetActive(false);
                }
                level16[0].SetActive(true);
                checkpointCount = level16.Length;
        }
        else if(indexLevel == 16){
            for(int i=0;i<level17.Length; i++){
                level17[i].SetActive(false);
                }
                level17[0].SetActive(true);
                checkpointCount = level17.Length;
        }
        else if(indexLevel == 17){
            for(int i=0;i<level18.Length; i++){
                level18[i].SetActive(false);
                }
                level18[0].SetActive(true);
                checkpointCount = level18.Length;
        }
        else if(indexLevel == 18){
            for(int i=0;i<level19.Length; i++){
                level19[i].SetActive(false);
                }
                level19[0].SetActive(true);
                checkpointCount = level19.Length;
        }
        else if(indexLevel == 19){
            for(int i=0;i<level20.Length; i++){
                level20[i].SetActive(false);
                }
                level20[0].SetActive(true);
                checkpointCount = level20.Length;
        }

        Debug.Log(checkpointCount + " Number of checkpoints in loaded level");
        pnl_onscreen.SetActive(true);
        Cnv_controls.SetActive(true);
        // InitialWait freezes time half a second later, so play stays paused until a button calls
        // InstructionOk and restores timeScale to 1.
        StartCoroutine(InitialWait());
    }

 
    /// <summary>
    /// WaitForSeconds counts scaled time, so the half-second passes at normal speed because
    /// GameTordadex.Start sets timeScale to 1. Setting timeScale to 0 afterwards also halts
    /// GameTordadex's countdown, whose Time.deltaTime becomes 0.
    /// </summary>
    IEnumerator InitialWait() { 
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
        print("Initial Wait is Over.");
    }
    /// <summary>
    /// Button handler that resumes from the initial pause; GameTordadex.InstructionOk does the
    /// same, and either one is enough to unfreeze time.
    /// </summary>
    public void InstructionOk(){
        Time.timeScale = 1;
        pnl_onscreen.SetActive(true);
        Cnv_controls.SetActive(true);
    }


    /// <summary>
    /// A collider has one tag, so at most one of the three tag branches runs per contact. Inactive
    /// objects raise no triggers, so among a level array's entries only the one at count can
    /// produce a CheckPoint contact.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // Only flags the failure. GameTordadex.Update picks it up on its next frame, calls Fail
        // once and clears the flag.
        if (col.gameObject.tag == "Enemy")
        {
            GameTordadex.isFail = true;
            Debug.Log("Don't you dare!!!");
        }
        if (col.gameObject.tag == "CheckPoint")
        {
            // Hides the touched object right away; the array entry at count is hidden again below,
            // which is the same object when the contact came from the shown checkpoint.
            col.gameObject.SetActive(false);
            Debug.Log("Collected from new Script...");

            // The level chain uses separate ifs, but indexLevel can match only one of them.
            // Example with 3 checkpoints: the first contact hides [0], count becomes 1 and [1] is
            // shown; the second hides [1] and shows [2] with count 2, which lets Update set
            // isCollected; a third contact leaves count at 3 and shows nothing.
            if(indexLevel == 0){
                level1[count].SetActive(false);
                count++;
            // This bound check keeps the last collection from indexing past the array, and no next
            // checkpoint appears after it.
            if (count < level1.Length)
                {
                    level1[count].SetActive(true);
                }   
            }
            if(indexLevel == 1){
                level2[count].SetActive(false);
                count++;
            if (count < level2.Length)
                {
                    level2[count].SetActive(true);
                } 
            }
            if(indexLevel == 2){
                level3[count].SetActive(false);
                count++;
            if (count < level3.Length)
                {
                    level3[count].SetActive(true);
                } 
            }
            if(indexLevel == 3){
                level4[count].SetActive(false);
                count++;
            if (count < level4.Length)
                {
                    level4[count].SetActive(true);
                } 
            }
            if(indexLevel == 4){
                level5[count].SetActive(false);
                count++;
            if (count < level5.Length)
                {
                    level5[count].SetActive(true);
                } 
            }
            if(indexLevel == 5){
                level6[count].SetActive(false);
                count++;
            if (count < level6.Length)
                {
                    level6[count].SetActive(true);
                } 
            }
            if(indexLevel == 6){
                level7[count].SetActive(false);
                count++;
            if (count < level7.Length)
                {
                    level7[count].SetActive(true);
                } 
            }
            if(indexLevel == 7){
                level8[count].SetActive(false);
                count++;
            if (count < level8.Length)
                {
                    level8[count].SetActive(true);
                } 
            }
            if(indexLevel == 8){
                level9[count].SetActive(false);
                count++;
            if (count < level9.Length)
                {
                    level9[count].SetActive(true);
                } 
            }
            if(indexLevel == 9){
                level10[count].SetActive(false);
                count++;
            if (count < level10.Length)
                {
                    level10[count].SetActive(true);
                } 
            }
            if(indexLevel == 10){
                level11[count].SetActive(false);
                count++;
            if (count < level11.Length)
                {
                    level11[count].SetActive(true);
                } 
            }
            if(indexLevel == 11){
                level12[count].SetActive(false);
                count++;
            if (count < level12.Length)
                {
                    level12[count].SetActive(true);
                } 
            }
            if(indexLevel == 12){
                level13[count].SetActive(false);
                count++;
            if (count < level13.Length)
                {
                    level13[count].SetActive(true);
                } 
            }
            if(indexLevel == 13){
                level14[count].SetActive(false);
                count++;
            if (count < level14.Length)
                {
                    level14[count].SetActive(true);
                } 
            }
            if(indexLevel == 14){
                level15[count].SetActive(false);
                count++;
            if (count < level15.Length)
                {
                    level15[count].SetActive(true);
                } 
            }
            if(indexLevel == 15){
                level16[count].SetActive(false);
                count++;
            if (count < level16.Length)
                {
                    level16[count].SetActive(true);
                } 
            }
            if(indexLevel == 16){
                level17[count].SetActive(false);
                count++;
            if (count < level17.Length)
                {
                    level17[count].SetActive(true);
                } 
            }
            if(indexLevel == 17){
                level18[count].SetActive(false);
                count++;
            if (count < level18.Length)
                {
                    level18[count].SetActive(true);
                } 
            }
            if(indexLevel == 18){
                level19[count].SetActive(false);
                count++;
            if (count < level19.Length)
                {
                    level19[count].SetActive(true);
                } 
            }
            if(indexLevel == 19){
                level20[count].SetActive(false);
                count++;
            if (count < level20.Length)
                {
                    level20[count].SetActive(true);
                } 
            }

            
            Debug.Log((count)+" Collection counter"+isCollected);
        }

        // Without isCollected the parking trigger stays active, so the player can leave and enter
        // it again once enough checkpoints are taken.
        if (col.gameObject.tag == "Parking")
        {
            print("Hitting Parking");
            if (isCollected)
            {
                // Deactivating the parking object stops further contacts from setting completed a
                // second time.
                col.gameObject.SetActive(false);

                // GameTordadex.Update consumes this flag, clears it and starts the success
                // sequence.
                GameTordadex.completed = true;

            }
            else {
                Debug.Log("****Collect All of them*******");
            }
        }
    }


    /// <summary>
    /// Completion is reached at count == checkpointCount - 1, not at checkpointCount. With 3
    /// checkpoints it is set after two collections, while entry [2] is still the active checkpoint.
    /// </summary>
    void Update () {
        // Runs every frame, so isCollected turns true on the first frame after the qualifying
        // collection rather than inside the trigger.
        if(count == checkpointCount-1){
            isCollected = true;
        }
    }
}
