/*
 * Builds a pool of inactive collectibles whose BALL sprite is the selected character's
 * collectible. It keeps one in play by activating the first inactive copy at x = 0 and a random
 * height between the top and bottom markers. Awake reads the marker heights before creating the
 * pool and placing the first collectible. That first placement may also line the instructions up
 * with it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectiblesCreator : MonoBehaviour {
	
	private Sprite collectibleSprite;
	public GameObject instructions;
	public GameController gameController;
	public GameObject top;
	public GameObject bottom;

	private float topYPos;
	private float bottomYPos;

	private Vector2 generatedPos;

	public int pooledAmount;
	public GameObject Collectible;
	public List<GameObject> Collectibles;

	void Awake() {
		collectibleSprite = 
			GameObject.Find (PlayerPrefs.GetString ("SelectedCharacter", "Eggy Boy")).GetComponent<PlayersTexturesRepos> ().Collectible;

		topYPos = top.transform.position.y;
		bottomYPos = bottom.transform.position.y;

		CreateCollectiblesPool ();
		GenerateFirstCollectible ();
	}

	void Update() {

	}

	public void GenerateCollectible() {
		generatedPos = new Vector3 (0, Random.Range (bottomYPos, topYPos), 0);

		// If every pooled copy is already active, nothing is spawned.
		for (int i = 0; i < Collectibles.Count; i++) {

			if (!Collectibles [i].activeInHierarchy) {
				Collectibles [i].transform.position = generatedPos;
				Collectibles [i].SetActive (true);
				break;
			}

		}

	}

	public void GenerateFirstCollectible() {
		generatedPos = new Vector3 (0, Random.Range (bottomYPos, topYPos), 0);
		
		for (int i = 0; i < Collectibles.Count; i++) {
			
			if (!Collectibles [i].activeInHierarchy) {
				Collectibles [i].transform.position = generatedPos;
				Collectibles [i].SetActive (true);
				break;
			}
			
		}

		// A missing key counts as 2, so the instructions are aligned unless the counter was saved
		// below 2.
		if (PlayerPrefs.GetInt ("GamesPlayedWithZero", 2) >= 2) {
			// Only the height changes: the instructions sit 0.1 units above the collectible.
			instructions.transform.position = new Vector3(instructions.transform.position.x, generatedPos.y + 0.1f, instructions.transform.position.z);
		}
		
	}

	private void CreateCollectiblesPool() {
		Collectibles = new List<GameObject> ();
		
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = (GameObject)Instantiate (Collectible);

			SpriteRenderer[] sprites = obj.GetComponentsInChildren<SpriteRenderer>();
			
			foreach (SpriteRenderer sprite in sprites) {
				if(sprite.gameObject.name.Equals("BALL")) {
					sprite.sprite = collectibleSprite;
				}
			}

			obj.SetActive (false);
			Collectibles.Add (obj);
		}
	}

}
