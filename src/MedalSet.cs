using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The medal sprites, and the medal image of the game-over menu.
/// </summary>
public class MedalSet : MonoBehaviour {

	public Sprite bronze;
	public Sprite silver;
	public Sprite gold;
	public Sprite diamond;

	public Image medalImage;

	public void SetMedal(string medalName){
		switch (medalName){
			case "bronze":
				medalImage.sprite = bronze;
				break;
			case "silver":
				medalImage.sprite = silver;
				break;
			case "gold":
				medalImage.sprite = gold;
				break;
			case "diamond":
				medalImage.sprite = diamond;
				break;
		}
		medalImage.gameObject.SetActive(true);
	}
}
