using UnityEngine;

/// <summary>
/// The scene's end-of-game pop-ups. PopUpShow reaches it through instance.
/// </summary>
public class popUpWindow : MonoBehaviour {

	public static popUpWindow instance;
	public bool gameEnd;
	public GameObject levelUpPopUp;
	public GameObject levelFailedPopUp;

	void Awake () {
		instance = this;
	}

	public void LevelUp () {
		levelUpPopUp.SetActive (true);
	}

	public void LevelFail () {
		levelFailedPopUp.SetActive (true);
	}
}
