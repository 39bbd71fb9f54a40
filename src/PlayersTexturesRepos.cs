/*
 * Holds the normal, blinking and collectible sprites for one character.
 */
using UnityEngine;

public class PlayersTexturesRepos : MonoBehaviour {

	public Sprite Player;
	public Sprite PlayerBlink;
	public Sprite Collectible;

	
}
