/*
 * Toggles pop-up canvases. OpenGui hides the named canvas if it is shown; otherwise it hides every
 * canvas collected in Start and then shows the named one. The list holds the canvases tagged
 * "PopUpGui" when Start runs, so canvases found later are not closed by it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupMenuController : MonoBehaviour {

	
	Canvas canvas;
	
	List<Canvas> allCanvases = new List<Canvas>();
		

	void CreateAllCanvasesArray(){
		GameObject[] popUpGuiObjects = GameObject.FindGameObjectsWithTag("PopUpGui");

		foreach (GameObject guiObject in popUpGuiObjects){
			allCanvases.Add(guiObject.GetComponent<Canvas>());
		}
	}

	// Use this for initialization
	void Start () {
		CreateAllCanvasesArray();
	}
	

	// Use this to open and close canvases
	public void OpenGui(string canvasName){
		// Looked up by GameObject name on every call, not taken from the list.
		canvas = GameObject.Find(canvasName).gameObject.GetComponent<Canvas>();		

		if (canvas.enabled == true){
			canvas.enabled = false;
		}else{
			CloseOpenedPopupGuis();
			canvas.enabled = true;
		}
	}

	public void CloseGui(string canvasName){

		GameObject.Find(canvasName).gameObject.GetComponent<Canvas>().enabled = false;
		
	}


	void CloseOpenedPopupGuis(){
		foreach (Canvas c in allCanvases){
			if (c.enabled == true){
				c.enabled = false;
			}
		}
	}
}
