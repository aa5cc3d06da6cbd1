/*
 * Holds a score and a levelEat count, with no behaviour of its own.
 */
using UnityEngine;

public class Spawn_Cube : MonoBehaviour {
	
	public int score;
	public int levelEat;
}
