using UnityEngine;

/// <summary>
/// Applies the inspector value once at Start.
/// </summary>
public class SetTargetFrameRate : MonoBehaviour {

	public int frameRateTarget;
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = frameRateTarget;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
