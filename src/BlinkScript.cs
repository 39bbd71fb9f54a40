/*
 * Makes an Image blink: after a random 2 to 7.5 second wait it shows the blink sprite for 0.3 to
 * 0.45 seconds, then repeats. Nothing starts if no blink sprite is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BlinkScript : MonoBehaviour {

    #region Fields

    public Sprite playerSprite;

    public Sprite playerSpriteBlink;

    private Image playerImage;

    #endregion
    // Use this for initialization
    void Start ()
    {
        playerImage = gameObject.GetComponent<Image>();

        if (playerSpriteBlink != null)
        {
            StartCoroutine(Blink());
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator Blink()
    {
        yield return new WaitForSeconds(Random.Range(2,7.5f));

        playerImage.sprite = playerSpriteBlink;

        yield return new WaitForSeconds(Random.Range(0.3f, 0.45f));

        playerImage.sprite = playerSprite;

        // Each cycle starts a fresh coroutine for the next one instead of looping.
        StartCoroutine(Blink());
    }
}
