using UnityEngine;

public class scoreKeep : MonoBehaviour {
	
	public GameObject cubeSpawnerData;
	
	public int score;
	public int levelEat;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Copied fresh every frame; with no spawner assigned, the last copied values stay.
		if(cubeSpawnerData != null){
			score = cubeSpawnerData.GetComponent<Spawn_Cube>().score;
			
			levelEat = cubeSpawnerData.GetComponent<Spawn_Cube>().levelEat;
		}
	}
}
