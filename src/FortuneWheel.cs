using UnityEngine;

/// <summary>
/// Turns the present wheel from a random start speed that slows to a stop; the character under the
/// arrow then is won.
/// </summary>
public class FortuneWheel : MonoBehaviour {

	public ArrowController arrowController;
	public CharactersController charactersController;

	// Degrees per second, and degrees per second lost each second.
	public float minStartSpeed = 400f;
	public float maxStartSpeed = 700f;
	public float slowDown = 150f;

	float speed;
	float angle;

	public void SpinWheel(){
		speed = Random.Range(minStartSpeed, maxStartSpeed);
	}

	void Update () {
		if (speed > 0){
			angle += speed * Time.deltaTime;
			transform.rotation = Quaternion.Euler(0, 0, angle);
			speed -= slowDown * Time.deltaTime;

			if (speed <= 0){
				charactersController.WinChar(arrowController.GetCurrentPointChar().charName);
			}
		}
	}
}
