using UnityEngine;

public class Boat : MonoBehaviour {
	float orgY;
	// Variables
	float waveSpeed =1.0f;
	float moveDis = 0.2f;
	// Use this for initialization
	void Start () {
		orgY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Bobs 0.2 units above and below the start height. At waveSpeed 1 one cycle takes about
		// 6.3 s. The 3-degree roll is offset by 1.5 rad, so it peaks about a quarter cycle after
		// the bob.
		transform.position = new Vector3(transform.position.x, orgY + moveDis * Mathf.Sin( Time.time * waveSpeed), transform.position.z); 
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 3 * Mathf.Sin(Time.time*waveSpeed + 1.5f));
	}
}
