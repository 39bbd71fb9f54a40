/*
 * Handles the Escape key. When sceneToLoad is "Quit", it first closes any enabled popup canvases
 * and quits only if none were open. Otherwise it hides the ad banner when leaving the "Game" scene
 * and loads the configured scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {

	public string sceneToLoad;
	public LoadLevels loadLevels;
	public AdsController adsController;

	/// <summary>
	/// Filled only once, in Start, from active objects tagged "PopUpGui". Popups tagged or
	/// activated later are not tracked.
	/// </summary>
	private List<Canvas> allCanvases  = new List<Canvas> ();

	private void CreateAllCanvasesArray() {

		GameObject[] popUpGuiGameObjects = GameObject.FindGameObjectsWithTag ("PopUpGui");
		
		foreach (GameObject popUpGameObject in popUpGuiGameObjects) {

			allCanvases.Add (popUpGameObject.GetComponent<Canvas> ());
		}

	}

	private bool CloseOpenedPopupGuis() {

		bool existsOpenedGUI = false;

		foreach (Canvas guiCanvas in allCanvases) {
			if (guiCanvas.enabled) {
				guiCanvas.enabled = false;
				existsOpenedGUI = true;
			}
		}

		return existsOpenedGUI;
	}

	void Start() {
		CreateAllCanvasesArray ();
	}

	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {

			if(sceneToLoad == "Quit") {

				if(!CloseOpenedPopupGuis()) {
					loadLevels.QuitGame();
				}

			}
			else {

				if(Application.loadedLevelName == "Game") {
					adsController.HideBanner();
				}

				loadLevels.LoadScene(sceneToLoad);
			}
		}

	}
}
