/*
 * Manages the owned-character roster, stored in PlayerPrefs as a comma-separated name list, and
 * the surprise-present flow. SetCharacters reads that list, updates the owned/total label and
 * marks each named scene object as owned. GiveRandomCharacter fills the wheel slots one by one
 * with random locked characters. In parallel, it locks the buy button for 2.2 seconds, then swaps
 * the button panels and spins the wheel. WinChar appends a new name, refreshes the roster and
 * present state, and shows the won character so PlaySurprise can start the game with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharactersController : MonoBehaviour {

	public GameObject[] wheelChars;
	public FortuneWheel fortuneWheel;
	public GameObject popupPresentGui;
	public PresentController presentController;

	public string[] allCharacters;
	public string[] legendaryCharacters;

	public Image surpriseCharacter;
	public GameObject surpriseCharacterTextPanel;
	public GameObject buyButton;
	public GameObject playCharButton;
	public Text surpriseCharacterName;
	public GameObject buttonsPanel;

	public Text charactersNumberLabel;

	private string randomedChar;

	void Start () {
		SetCharacters ();
	}

	void Update () {

	}

	public void SetCharacters()
	{
		// The default means a fresh save owns only "Eggy".
		string ownedCharacters = PlayerPrefs.GetString ("OwnedCharacters", "Eggy");

		string[] ownedCharactersArray = ownedCharacters.Split (',');

		// For example, "Eggy,Bob" with 10 regular and 2 legendary characters shows "2/12".
		charactersNumberLabel.text = ownedCharactersArray.Length.ToString () + "/" + (allCharacters.Length + legendaryCharacters.Length).ToString();

		foreach (string charName in ownedCharactersArray) {
			// Each saved name must match the name of an active scene object, since GameObject.Find
			// only sees active objects.
			GameObject charObject = GameObject.Find(charName);

			charObject.GetComponent<CharacterSelectController>().SetOwned(true);

		}
	}

	public void WinChar(string charName)
	{
		string ownedCharacters = PlayerPrefs.GetString ("OwnedCharacters", "Eggy");
		
		// Only a name not already present in the saved string is appended and announced.
		if (!ownedCharacters.Contains (charName)) {

			PlayerPrefs.SetString("OwnedCharacters", PlayerPrefs.GetString("OwnedCharacters", "Eggy") + "," + charName);

			SetCharacters();

			presentController.SetPresentState();

			// Kept for PlaySurprise, which saves it as the selected character.
			randomedChar = charName;

			SetRandomedCharacterDetails(charName);
			surpriseCharacterTextPanel.SetActive(true);
		}
	}

	public void GiveRandomCharacter()
	{

		SetCharsInWheel();
		StartCoroutine (WaitAndDisableButtons());
	}

	public void CleanPresentOpeningGui()
	{
		playCharButton.SetActive (false);
		buyButton.SetActive (true);

		surpriseCharacterTextPanel.SetActive (false);
	}

	private void SetCharsInWheel()
	{
		StartCoroutine (SetCharOnWheelWithDelay ());
	}

	private IEnumerator SetCharOnWheelWithDelay()
	{
		string[] lockedChars = GetLockedCharactersArray ();

		foreach (GameObject wheelChar in wheelChars) {

			yield return new WaitForSeconds(0.2f);

			// Picks only from regular characters not yet owned. The same name can fill several
			// slots.
			string randomedCharacter = lockedChars[Random.Range(0, lockedChars.Length)];

			wheelChar.GetComponent<WheelCharController>().charName = randomedCharacter;
			// The slot shows the sprite of the scene tile that has the same name.
			wheelChar.transform.FindChild("Char").GetComponent<Image>().sprite = GameObject.Find(randomedCharacter).GetComponent<CharacterSelectController>().playerSprite;
		}
	}

	public string[] GetLockedCharactersArray() {

		List<string> lockedChars = new List<string>();
		string[] ownedCharacters = GetOwnedCharactersArray ();

		foreach (string allChar in allCharacters) {
			lockedChars.Add(allChar);
		}

		// List.Remove drops the first match, so owned names that are absent from allCharacters
		// change nothing.
		foreach (string ownedChar in ownedCharacters) {
			lockedChars.Remove(ownedChar);
		}

		return lockedChars.ToArray ();
	}

	public string[] GetOwnedCharactersArray()
	{
		string ownedCharacters = PlayerPrefs.GetString ("OwnedCharacters", "Eggy");
		string[] ownedCharactersArray = ownedCharacters.Split (',');
		
		return ownedCharactersArray;
	}

	private void SetRandomedCharacterDetails(string characterName)
	{
		surpriseCharacterName.text = characterName.ToUpper ();
		surpriseCharacter.sprite = GameObject.Find (characterName).GetComponent<Image> ().sprite;

	}
	
	private void DisableButtons()
	{
		buttonsPanel.SetActive (false);
		playCharButton.SetActive (true);
		buyButton.SetActive (false);
	}

	private void NotInteractableButtons() {
		buyButton.GetComponent<Button> ().interactable = false;
	}

	private void InteractableButtons() {
		buyButton.GetComponent<Button> ().interactable = true;
	}
	
	public void ActivateButtons()
	{
		buttonsPanel.SetActive (true);
	}

	private IEnumerator WaitAndDisableButtons()
	{
		NotInteractableButtons ();
		yield return new WaitForSeconds (2.2f);
		DisableButtons ();
		InteractableButtons ();
		fortuneWheel.SpinWheel ();
	}

	public void PlaySurprise() {
		
		PlayerPrefs.SetString ("SelectedCharacter", randomedChar);
		
		gameObject.GetComponent<LoadLevels> ().LoadScene ("Game");
	}
}
