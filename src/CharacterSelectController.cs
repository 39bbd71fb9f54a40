/*
 * Drives one selectable character tile. It picks a random line from its sentences and shows an
 * owned or locked tint. When a blink sprite is set, it loops a blink by swapping sprites at random
 * intervals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterSelectController : MonoBehaviour {

	private float randomedNumber;
	private Image playerImage;

	public string charName;
	public Color color;
	public string[] sentences;
	public string randomedSentence;
	public bool isOwned;

	private Animator animator;

	public Sprite playerSprite;
	public Sprite playerSpriteBlink;

	public bool isLegend;
	public bool isEpic;
	public int scoreToUnlock;
	
	void Start() {

		RandomASentence ();

		playerImage = this.gameObject.GetComponent<Image> ();

		animator = GetComponent<Animator> ();
		
		if (playerSpriteBlink != null) {
			StartCoroutine (Blink());
		}
	}

	void Update() {

	}

	public void SetOwned(bool owned) {

		// Owned sets every child image to full white. Locked darkens only the tile's own image, to
		// 30% brightness.
		if (owned) {
			isOwned = true;

			Image[] allImages;

			allImages = gameObject.GetComponentsInChildren<Image>();
			
			foreach (Image playerTextures in allImages) {
				playerTextures.color = new Color (1f, 1f, 1f, 1f) ;
			}
			
		} 
		else {
			isOwned = false;
			gameObject.GetComponent<Image>().color = new Color (0.3f, 0.3f, 0.3f, 1f) ;
		} 
	}

	public void RandomASentence() {

		// With no sentences, randomedSentence keeps its previous value.
		if (sentences.Length > 0) {
			randomedSentence = sentences[Random.Range(0, sentences.Length)];
		}

	}
	

	IEnumerator Blink() {
		yield return new WaitForSeconds (Random.Range (2.8f, 6.5f));
		playerImage.sprite = playerSpriteBlink;
		yield return new WaitForSeconds (Random.Range (0.3f, 0.45f));
		playerImage.sprite = playerSprite;
		// Restarts itself, so blinking continues until the object is deactivated or destroyed.
		StartCoroutine (Blink());
		yield break;
	}


}
