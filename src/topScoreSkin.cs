using UnityEngine;

public class topScoreSkin : MonoBehaviour {

	public GUISkin customSkin;
	
	void OnGUI() {
      // Unity resets GUI.skin before every OnGUI call, so it's assigned here.
      GUI.skin = customSkin;
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
