/*
 * Updates the character selection screen when a menu character's trigger reaches the selector. It
 * moves the spotlight from the previous character, then sets the name label, the legend and epic
 * tags, the unlock hint and the choose button. Owned characters get a colored PLAY button and a
 * speech bubble after a delay. Locked ones get a grey, disabled button and no bubble.
 * PlayWithSelectedCharacter saves the chosen object's name, which the game scene looks up to pick
 * sprites, then loads "Game".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectorController : MonoBehaviour {

	public GameObject speachBubble;
	public Animator speachBubbleAnimator;
	public Text speachBubbleText;
	public Image bigGlare;
	public LoadLevels loadLevels;
	public Button chooseButton;
	public Text chooseButtonText;
	public Text characterLabel;
	public float speechBubbleStartWait;

	CharacterSelectController selectedCharacter;
	string selectedCharacterName;

	public GameObject legendText;
	public GameObject epicText;
	public Text scoreToUnlockText;

	/// <summary>
	/// Number of bubble delays still running. A bubble appears only when the last one ends, so fast
	/// scrolling shows only the final character's bubble.
	/// </summary>
	int waiting;

	Color lockedColor = new Color(0.3f, 0.3f, 0.3f, 1f);
	
	public AudioSource scrollSound;
	Collider2D prevColl;



	void OnTriggerEnter2D(Collider2D coll){
		
		SetCharacterDetails(coll);
		
		
	}

	public void SetCharacterDetails(Collider2D coll){
		
		if (coll.tag == "MenuCharacters"){
			// The scroll sound plays only when switching away from a previous character, not on
			// the first selection.
			if(prevColl != null){
				prevColl.GetComponent<Animator>().SetBool("spotlight", false);
				scrollSound.Play();
			}

			selectedCharacter = coll.GetComponent<CharacterSelectController>();
			selectedCharacterName = selectedCharacter.charName;
			characterLabel.text = selectedCharacterName.ToUpper();
			if (selectedCharacter.isLegend){
				legendText.SetActive(true);
				if(!selectedCharacter.isOwned){
					scoreToUnlockText.text = "Score " + selectedCharacter.scoreToUnlock.ToString() + " to unlock";
					scoreToUnlockText.gameObject.SetActive(true);
				}
				else{
					scoreToUnlockText.gameObject.SetActive(false);
				}
			}
			else{
				legendText.SetActive(false);
				scoreToUnlockText.gameObject.SetActive(false);
			}

			if (selectedCharacter.isEpic){
				epicText.SetActive(true);
			}
			else{
				epicText.SetActive(false);

			}

			if (selectedCharacter.isOwned){
				
				chooseButton.image.color = selectedCharacter.color;
				chooseButton.enabled = true;
				chooseButtonText.text = "PLAY";
				bigGlare.enabled = true;
				speachBubbleOff();
				setSpeachBubbleSentence(selectedCharacter.randomedSentence, selectedCharacter.color);
				StartCoroutine(speachBubbleOn());
				
			}else{
				
				chooseButton.enabled = false;
				chooseButton.image.color = lockedColor;
				chooseButtonText.text = "LOCKED";
				bigGlare.enabled = false;
				speachBubbleOff();
				// This still counts as a running delay, so a bubble queued by an earlier owned
				// character stays hidden while this locked one is selected.
				StartCoroutine(speachBubbleWait());
			}

			coll.GetComponent<Animator>().SetBool("spotlight", true);
			prevColl = coll;

		}
	}


	

	public void PlayWithSelectedCharacter(){
		PlayerPrefs.SetString("SelectedCharacter", selectedCharacter.gameObject.name);
		loadLevels.LoadScene("Game");
	}

	void speachBubbleOff(){
		speachBubble.SetActive(false);

	}

	IEnumerator speachBubbleOn(){
		waiting += 1;
		yield return new WaitForSeconds(speechBubbleStartWait);
		waiting -= 1;

		if (waiting == 0){
			speachBubble.SetActive(true);
			speachBubbleAnimator.Play("SpeachBubbleFadeInAnimation");
		}
			
	}

	IEnumerator speachBubbleWait(){
		waiting += 1;
		yield return new WaitForSeconds(speechBubbleStartWait);
		waiting -= 1;
			
	}

	

	void setSpeachBubbleSentence(string sentence, Color color){
		speachBubbleText.text = sentence;
		speachBubbleText.color = color;
	}

	

	
}
