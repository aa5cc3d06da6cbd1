using UnityEngine;

/// <summary>
/// Holds the name input; its object and submitButton must both carry a Renderer.
/// </summary>
public class InputText : MonoBehaviour {
	
	public GameObject submitButton;
	
	// shows the name input and its submit button
	public void showInputSubmitButton () {
		gameObject.renderer.enabled = true;
		submitButton.renderer.enabled = true;
	}
}
