/*
 * Sells a random character for 100 currency. The present button is shown only when the player can
 * afford it and owns fewer characters than exist. OpenPresent refreshes the button and grants a
 * character only when DecreaseCurrency reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresentController : MonoBehaviour {

	

	public Currency currency;
	public SelectorController selectorController;
	public CharactersController charactersConrtroller;
	public Button presentButton;

	const int presentPrice = 100;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetPresentState(){
		

		if (currency.currency >= presentPrice && charactersConrtroller.GetOwnedCharactersArray().Length < charactersConrtroller.allCharacters.Length){
			
			presentButton.gameObject.SetActive(true);

		}else{
			presentButton.gameObject.SetActive(false);

		}


	}

	public void OpenPresent(){
		if(currency.DecreaseCurrency(presentPrice)){
			SetPresentState();
			charactersConrtroller.GiveRandomCharacter();
		}

		


	}
}
