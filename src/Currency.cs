/*
 * Keeps the player's coin balance in PlayerPrefs, defaulting to 100, and mirrors it in a label.
 * Every change reads the saved value, writes the new total back and refreshes the present
 * controller's state. IncreaseCurrencyWithoutChangingLabel saves at once but animates the label
 * counting up afterwards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Currency : MonoBehaviour {

	private const int beginnerCurrency = 100;

	public PresentController presentController;
	public Animator currencyAnimator;

	public Text currencyLabel;

	public int currency;

	void Start () {
		UpdateCurrencyLabel ();
		SetPresentState ();
	}

	void Update () {
	
	}

	public void UpdateCurrencyLabel()
	{

		currency = PlayerPrefs.GetInt ("Currency", beginnerCurrency);
		currencyLabel.text = ""+currency;


	}

	public void IncreaseCurrency(int amount)
	{
		currency = PlayerPrefs.GetInt ("Currency", beginnerCurrency) + amount;
		PlayerPrefs.SetInt ("Currency", currency);
		currencyLabel.text = "" + currency;

		if(presentController != null) {
			presentController.SetPresentState();
		}
	}

	public bool DecreaseCurrency(int amount)
	{
		// For example, 100 saved and 150 spent gives -50, so nothing is saved and false is
		// returned.
		int actualCurrency = PlayerPrefs.GetInt ("Currency", beginnerCurrency) - amount;
		if (actualCurrency >= 0) {
			currency = actualCurrency;
			PlayerPrefs.SetInt ("Currency", currency);
			currencyLabel.text = actualCurrency.ToString ();

			presentController.SetPresentState();

			currencyAnimator.Play("CurrencyPop");
			
			return true;
		} 


		return false;
	}

	private void SetPresentState()
	{
		if(presentController != null) {
			presentController.SetPresentState();
		}
	}

	public void SetCurrencyLabel(int amount) {
		currencyLabel.text = amount.ToString ();
		
		currencyAnimator.Play("CurrencyPop");
	}

	public void IncreaseCurrencyWithoutChangingLabel(int amount)
	{
		currency = PlayerPrefs.GetInt ("Currency", beginnerCurrency) + amount;
		PlayerPrefs.SetInt ("Currency", currency);
		
		if(presentController != null) {
			presentController.SetPresentState();
		}

		StartCoroutine (CountToAddedCurrency (amount));

	}
	
	private IEnumerator CountToAddedCurrency(int currencyToAdd)
	{
		// Spreads the count over about half a second. For example, 50 coins gives 0.01 s per step.
		float timeBetweenEachPoint = 0.5f / currencyToAdd;

		yield return new WaitForSeconds (0.3f);

		// Counts from the old total to the new one inclusive, so adding 50 coins shows 51 values.
		for (int i = currency - currencyToAdd; i <= currency; i += 1) {

			currencyLabel.text = "" + i;

			yield return new WaitForSeconds(timeBetweenEachPoint);
		}
	}
}
