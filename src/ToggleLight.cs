/*
 * On click, sets the scaler object's local scale to 4, 5, 8.
 */
using UnityEngine;

public class ToggleLight : MonoBehaviour {

	public GameObject scaler;
	public GameObject cubeSpawner;
	void OnMouseDown() {
		scaler.transform.localScale= new Vector3(4f, 5f, 8f);
	}
}
