/*
 * Picks one of four looks at scene start. It applies the look by setting every object tagged Floor
 * to that look's floor sprite and the object tagged Background to its background sprite.
 */
using UnityEngine;

public class EnvironmentRandom : MonoBehaviour {

	public Sprite forestFloor;
	public Sprite forestBG;

	public Sprite desertFloor;
	public Sprite desertBG;

	public Sprite snowFloor;
	public Sprite snowBG;

	public Sprite labFloor;
	public Sprite labBG;

	void Start () {
		RandomEnvironment ();
	}

	void Update () {
	
	}

	void RandomEnvironment()
	{
		// Integer Random.Range excludes 9, giving 1 to 8 with equal odds. Forest covers 1, 4 and 5
		// (3 in 8), snow 2 and 6 (2 in 8), lab 7 and 8 (2 in 8), and desert only 3 (1 in 8).
		int randomedEnvironment = Random.Range (1, 9);

		// Each branch repeats the same floor-and-background update with a different sprite pair,
		// and only one branch matches per call.
		if (randomedEnvironment == 1) {
			GameObject[] allFloors;
			
			// FindGameObjectsWithTag returns only active objects, so inactive floors keep their
			// current sprite.
			allFloors = GameObject.FindGameObjectsWithTag("Floor");

			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = forestFloor;
			}
			
			// Only the first active object found with the Background tag is changed.
			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = forestBG;
		}

		if (randomedEnvironment == 2) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = snowFloor;
			}

			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = snowBG;
		}
		
		if (randomedEnvironment == 3) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = desertFloor;
			}
			
			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = desertBG;
		}

		if (randomedEnvironment == 4) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = forestFloor;
			}

			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = forestBG;
		}

		if (randomedEnvironment == 5) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = forestFloor;
			}

			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = forestBG;
		}

		if (randomedEnvironment == 6) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = snowFloor;
			}
			
			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = snowBG;
		}
		
		if (randomedEnvironment == 7) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				// Lab floor, the look shared by rolls 7 and 8.
				floor.GetComponent<SpriteRenderer> ().sprite = labFloor;
			}
			
			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = labBG;
		}

		if (randomedEnvironment == 8) {
			GameObject[] allFloors;
			
			allFloors = GameObject.FindGameObjectsWithTag("Floor");
			
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<SpriteRenderer> ().sprite = labFloor;
			}
			
			GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer> ().sprite = labBG;
		}

	}

}
