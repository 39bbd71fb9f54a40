/*
 * Erases every saved PlayerPrefs key, resetting currency, owned characters and the first-run
 * choice.
 */
using UnityEngine;

public class Debugs : MonoBehaviour {
	
	public void ForgetPlayerPrefs() {
		PlayerPrefs.DeleteAll ();
	}

}
