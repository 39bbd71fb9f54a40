/*
 * A hidden pickup that unlocks the character named playerName. At start it deactivates itself if
 * that name is already owned. On its first contact with the Player it appends the name to the
 * saved owned list. The "TookSecret" flag allows only one such unlock.
 */
using UnityEngine;

public class SecretPlayers : MonoBehaviour {

	public AudioSource pointSound;
	public string playerName;
	string ownedChars;

	// Use this for initialization
	void Start () {
		ownedChars = PlayerPrefs.GetString("OwnedCharacters", "Eggy");
		if (ownedChars.Contains(playerName)){
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(PlayerPrefs.GetInt("TookSecret", 0) == 0 && coll.tag == "Player"){
			ownedChars = PlayerPrefs.GetString("OwnedCharacters", "Eggy");
			if (!ownedChars.Contains(playerName)){
				PlayerPrefs.SetInt("TookSecret",1);
				PlayerPrefs.SetString("OwnedCharacters", ownedChars+","+playerName);
				if(pointSound != null){
					pointSound.Play();
				}

				
			}
			
			gameObject.SetActive(false);
		}
	}
}
