/*
 * When the saved EggyGirl flag is 1, turns the default Eggy tile into Eggy Girl. It replaces the
 * name, colour, displayed sprite and blink sprites on the tile's CharacterSelectController.
 */
using UnityEngine;
using UnityEngine.UI;

public class EggyGirlController : MonoBehaviour {

	public GameObject eggyCharObject;

	public Color eggyGirlColor;
	public Sprite eggyGirlSprite;
	public Sprite eggyGirlSpriteBlink;
	private string eggyGirlName = "Eggy Girl";


	void Start () {
	
		if (PlayerPrefs.GetInt ("EggyGirl", 0) == 1) {

			CharacterSelectController characterSelectController = eggyCharObject.GetComponent<CharacterSelectController>();

			characterSelectController.charName = eggyGirlName;

			characterSelectController.color = eggyGirlColor;

			// Both the shown image and the blink's base sprite change, so each blink returns to
			// the girl sprite.
			eggyCharObject.GetComponent<Image>().sprite = eggyGirlSprite;
			characterSelectController.playerSprite = eggyGirlSprite;
			characterSelectController.playerSpriteBlink = eggyGirlSpriteBlink;

		}

	}

	void Update () {
	
	}
}
