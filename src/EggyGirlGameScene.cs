/*
 * On start, replaces the player sprites held by the sibling PlayersTexturesRepos with the EggyGirl
 * pair when the saved EggyGirl flag equals 1; any other value keeps the existing sprites.
 */
using UnityEngine;

public class EggyGirlGameScene : MonoBehaviour 
{
	#region Fields

	public Sprite eggyGirlSprite;
	public Sprite eggyGirlBlinkSprite;

	private PlayersTexturesRepos playersTextureRepos;
	#endregion
	// Use this for initialization
	void Start () 
	{
		playersTextureRepos = gameObject.GetComponent<PlayersTexturesRepos> ();

		CheckForEggyGirl ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void CheckForEggyGirl()
	{
		if (PlayerPrefs.GetInt ("EggyGirl", 0) == 1) 
		{
			playersTextureRepos.Player = eggyGirlSprite;
			playersTextureRepos.PlayerBlink = eggyGirlBlinkSprite;
		}
	}
}
