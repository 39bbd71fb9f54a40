/*
 * Drives the player in a tap-timed game: each tap or A key press either collects the collectible
 * the player is overlapping or, if none is overlapped or it was already collected, ends the round.
 * Trigger callbacks keep currentCollectibleCollidedWith pointing at the overlapped collectible.
 * While the state is "ready" or "play", floor collisions bounce the player upward. The first tap
 * in "ready" switches to "play" and hides the instructions. On start the sprite comes from a scene
 * object named after the saved character, and a blink loop runs when that character has a blink
 * sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PlayerController : MonoBehaviour {

	public GameObject xSign;
	public GameObject instructions;


	BoxCollider2D playerBC;
	private PlayersTexturesRepos thisCharRepos;
	private Sprite notBlinkTexture;
	private Sprite blinkTexture;

	public Currency currencyController;
	public ScoreController scoreController;
	

	public BoxCollider2D ballBC;
	public GameController gameController;

	private Rigidbody2D playerRB;
	private Animator playerAnimator;
	public float jumpForce;
	/// <summary>
	/// Collectibles gathered since the last floor bounce; it is reset on each floor hit, where a
	/// count of exactly 3 or 4 sets an achievement flag.
	/// </summary>
	private int collectCount;
	

	public AudioSource Point;
	public AudioSource eggPoint;
	public AudioSource die;
	public AudioSource fall;

	SpriteRenderer playerSpriteRenderer;
	

	/// <summary>
	/// Eggs taken this round. The label shows saved currency plus this count, but the count is only
	/// added to currency when the round ends.
	/// </summary>
	int goldenEggsCollected;
	
	/// <summary>
	/// Cleared on exit only when the exiting collider is this same one, so leaving an older overlap
	/// never drops a newer target.
	/// </summary>
	CollectibleController currentCollectibleCollidedWith;


	// Use this for initialization
	void Start () {
		playerSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		SetCharacterTexture();
		// thisCharRepos is only valid here because SetCharacterTexture has just assigned it.
		if(thisCharRepos.PlayerBlink != null){
			StartCoroutine(Blink());
		}

		
		playerBC = gameObject.GetComponent<BoxCollider2D>();

		playerRB = gameObject.GetComponent<Rigidbody2D>();
		playerAnimator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetKeyDown(KeyCode.A)) {

			if(gameController.gameState == "play"){

				// A tap with nothing overlapped, or over an item already collected, counts as a
				// miss and ends the round.
				if(currentCollectibleCollidedWith != null && currentCollectibleCollidedWith.collected == false){
					if(currentCollectibleCollidedWith.isEgg){
						goldenEggsCollected += 1;
						currencyController.SetCurrencyLabel(currencyController.currency+goldenEggsCollected);
						eggPoint.Play();
					}
					else{
						Point.Play();
					}
					currentCollectibleCollidedWith.Collect();
					scoreController.RaiseScore(1);
					collectCount += 1;					
				}
				else{
					currencyController.IncreaseCurrency(goldenEggsCollected);
					gameController.SetGameState("gameover");					
					GameOver();
					gameController.StartGameOverMenu();
					die.Play();
					fall.Play();
				}
			}
			
			else if(gameController.gameState == "ready"){
				gameController.SetGameState("play");
				if(currentCollectibleCollidedWith != null && currentCollectibleCollidedWith.collected == false){
					if(currentCollectibleCollidedWith.isEgg){
						goldenEggsCollected += 1;
						currencyController.SetCurrencyLabel(currencyController.currency+goldenEggsCollected);
						eggPoint.Play();
					}
					else{
						Point.Play();
					}
					currentCollectibleCollidedWith.Collect();
					scoreController.RaiseScore(1);
					collectCount += 1;					
				}
				else{
					currencyController.IncreaseCurrency(goldenEggsCollected);
					gameController.SetGameState("gameover");
					
					GameOver();
					gameController.StartGameOverMenu();
					die.Play();
					fall.Play();
				}
				instructions.GetComponent<Animator>().Play("TapDisapearAnimation");

				// The 0.25 s delay lets the disappear animation play before the object is
				// deactivated.
				Invoke("disableInstructions", 0.25f);
			}
		}
	}

	void disableInstructions(){
		instructions.SetActive(false);
	}
	void GameOver () {
		// Places the X sign 0.2 units below the player's current position.
		xSign.transform.position = new Vector3(transform.position.x ,transform.position.y-0.2f ,transform.position.z);
		playerBC.gameObject.transform.rotation = new Quaternion(0,0,180,0);
		
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Floor"){
			if (gameController.gameState == "play" || gameController.gameState == "ready"){
				playerRB.AddForce(new Vector2(0,jumpForce));
				playerAnimator.SetBool("grounded", true);
				// Checked before the reset below, so three collections during one jump set
				// "tripledose".
				if (collectCount == 3){
					PlayerPrefs.SetInt("tripledose", 1);
				}
				if (collectCount == 4){
					PlayerPrefs.SetInt("quadro", 1);
				}
				
				collectCount = 0;
			}
		}
		
	}

	void OnCollisionExit2D(Collision2D coll){
		
		if (coll.gameObject.tag == "Floor"){
			playerAnimator.SetBool("grounded", false);
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Collectible"){
			currentCollectibleCollidedWith = coll.gameObject.GetComponent<CollectibleController>();
		}
	}

	void OnTriggerStay2D(Collider2D coll){

	}

	void OnTriggerExit2D(Collider2D coll){
		if (coll.gameObject.tag == "Collectible" && coll.gameObject.GetComponent<CollectibleController>() == currentCollectibleCollidedWith){
			currentCollectibleCollidedWith = null;
		}
	}


	void SetCharacterTexture(){
		
		// Falls back to "Eggy Boy" when no character is saved; the scene needs a GameObject of
		// that name carrying PlayersTexturesRepos.
		thisCharRepos = GameObject.Find(PlayerPrefs.GetString("SelectedCharacter", "Eggy Boy")).GetComponent<PlayersTexturesRepos>();
		playerSpriteRenderer.sprite = thisCharRepos.Player;

	}

	IEnumerator Blink(){
		yield return new WaitForSeconds(UnityEngine.Random.Range(2.8f,6.5f));
		playerSpriteRenderer.sprite = thisCharRepos.PlayerBlink;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f,0.45f));
		playerSpriteRenderer.sprite = thisCharRepos.Player;
		// Restarts itself, so a blink of 0.3 to 0.45 s repeats every 2.8 to 6.5 s for as long as
		// the object runs.
		StartCoroutine(Blink());
	}

    
}
