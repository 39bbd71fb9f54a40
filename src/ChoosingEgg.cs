/*
 * Records the first-run character choice. Both options select "Eggy", set the chosen flag and open
 * the menu. They differ only in the EggyGirl value that EggyGirlController reads later.
 */
using UnityEngine;

public class ChoosingEgg : MonoBehaviour {

	public LoadLevels loadLevels;

	void Start () {
	
	}

	void Update () {
	
	}

	public void ChooseEggyBoy() {
		PlayerPrefs.SetInt ("EggyGirl", 0);
		PlayerPrefs.SetInt ("DidChoose", 1);
		PlayerPrefs.SetString ("SelectedCharacter", "Eggy");

		loadLevels.LoadScene ("Menu");

	}

	public void ChooseEggyGirl() {
		PlayerPrefs.SetInt ("EggyGirl", 1);
		PlayerPrefs.SetInt ("DidChoose", 1);
		PlayerPrefs.SetString ("SelectedCharacter", "Eggy");

		loadLevels.LoadScene ("Menu");
	}

}
