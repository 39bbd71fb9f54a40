using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Posts a new high score to the player's Facebook scores.
/// </summary>
public class FacebookController : MonoBehaviour {

	public void SetScore(int score){
		Dictionary<string, string> scoreData = new Dictionary<string, string>();
		scoreData["score"] = score.ToString();

		FB.API("/me/scores", HttpMethod.POST, null, scoreData);
	}
}
