/*
 * Shows a character in a wheel slot by copying the sprite from the scene object named after that
 * character, and lets callers tint the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelCharController : MonoBehaviour {

	public Image GOImage;
	public Color offColor;
	public Color onColor;
	public string charName;
	
	void Start () {
		GOImage = gameObject.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetCharOnWheel(string character){
		charName = character;
		
		// Needs a child named "Char" and a scene object with the character's name that holds an
		// Image.
		gameObject.transform.FindChild("Char").GetComponent<Image>().sprite = GameObject.Find(character).GetComponent<Image>().sprite;
	}

	public void SetColor(Color color){
		GOImage.color = color;
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.tag == "Arrow"){
			
		}
	}
}
