/*
 * Shows or hides an ad section image and an ad button by switching their whole game objects on or
 * off, so any children go with them.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsButton : MonoBehaviour
{
    #region Fields

    public Image adsSection;

    public Button adsSButton;

    private int gamesNumber;
    #endregion

    #region Methods

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetAdSectionEnabled(bool state)
    {
        adsSection.gameObject.SetActive(state);
    }

    public void EnableAdButton(bool state)
    {
        // Deactivating the button's game object both hides it and stops it from taking clicks.
        adsSButton.gameObject.SetActive(state);
    }

    #endregion
}
