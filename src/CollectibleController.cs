/*
 * Controls one pooled collectible. Each activation replays its spawn animation, turns it into an
 * egg with a 1 in 9 chance and re-enables its collider. Collect runs once per activation: it asks
 * the creator for the next collectible, plays the win animation and deactivates after half a
 * second, restoring the normal sprite.
 */
using UnityEngine;

public class CollectibleController : MonoBehaviour {

	private BoxCollider2D collectibleBC;
	private CollectiblesCreator collectiblesCreator;

	private Animator animator; 

	public bool collected;

	public bool isEgg;
	private GameObject ball;
	private SpriteRenderer ballSpriteRenderer;
	public Sprite eggSprite;
	private Sprite collectibleSprite; 
	
	void Awake () {

		ballSpriteRenderer = gameObject.transform.FindChild ("BALL").GetComponent<SpriteRenderer> ();

		collectibleSprite = 
			GameObject.Find (PlayerPrefs.GetString ("SelectedCharacter", "Eggy Boy")).GetComponent<PlayersTexturesRepos> ().Collectible;
		animator = gameObject.GetComponent<Animator> ();
		collectiblesCreator = GameObject.Find ("CollectibleCreator").GetComponent<CollectiblesCreator> ();
		collectibleBC = GetComponent<BoxCollider2D> ();
	}

	public void OnEnable() {
		animator.Play ("CollectibleCreate");

		// Integer Random.Range excludes the upper bound, giving 1 to 9, so only a roll of 3 makes
		// an egg.
		if (Random.Range (1, 10) == 3) {
			ballSpriteRenderer.sprite = eggSprite;
			isEgg = true;
		}

		collectibleBC.enabled = true;
		collected = false;

	}
	
	public void OnDisable() {
		ballSpriteRenderer.sprite = collectibleSprite;
		isEgg = false;
	}


	public void Collect () {
		if (!collected) {

			collectibleBC.enabled = false;

			collected = true;
			
			// This object is still active at this point, so the next collectible comes from
			// another pooled copy.
			collectiblesCreator.GenerateCollectible ();
			
			animator.Play ("CollectibleWon");
			
			Invoke ("DeActivate", 0.5f);

		}
	}

	private void DeActivate() {
		if (isEgg) {
			isEgg = false;
			ballSpriteRenderer.sprite = collectibleSprite;
		}

		animator.Play ("CollectibleDefault");
		
		gameObject.SetActive (false);
	}
}
