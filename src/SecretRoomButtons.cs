/*
 * Checks color presses against a fixed sequence and loads the "Secret" scene once the whole
 * sequence has been entered.
 */
using UnityEngine;

public class SecretRoomButtons : MonoBehaviour {

	string code = string.Empty;
	string theCode = "rrbbggyyrbgy";
	

	public LoadLevels loadLevels;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ColorClick(string color){
		code += color;
		// A wrong press resets the input but keeps a trailing "rr", so "rrr" becomes "rr" and the
		// attempt continues.
		if (!theCode.StartsWith(code)){
			if(code.EndsWith("rr")){
				code = "rr";

			}else{
				code = string.Empty;
			}
		} else if (code == theCode){
			EnterTheRoom();
		}
	}

	void EnterTheRoom(){
		loadLevels.LoadScene("Secret");
		PlayerPrefs.SetInt("enterthesecret",1);
	}
}
