using UnityEngine;

/// <summary>
/// Loads a scene by name, or quits the game.
/// </summary>
public class LoadLevels : MonoBehaviour {

	public void LoadScene(string sceneName){
		Application.LoadLevel(sceneName);
	}

	public void QuitGame(){
		Application.Quit();
	}
}
