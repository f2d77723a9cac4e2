/*
 * Keeps this object on the horizontal midpoint between the two players, at y and z zero. For
 * Player1 at x -2 and Player2 at x 4 it sits at x 1; when both share an x it stays where it was.
 */
using UnityEngine;

public class MidLine : MonoBehaviour
{
	GameObject Player1;
	GameObject Player2;

	float distance;

	// Use this for initialization
	void Start(){
	}

	// Update is called once per frame
	void Update(){
		Player1 = GameObject.Find ("Player1");
		Player2 = GameObject.Find ("Player2");

		if(Player1.transform.position.x < Player2.transform.position.x){
			transform.position = new Vector3(Player1.transform.position.x + (Player2.transform.position.x - Player1.transform.position.x)/2,0,0);
		}

		if(Player1.transform.position.x > Player2.transform.position.x){
			transform.position = new Vector3(Player2.transform.position.x + (Player1.transform.position.x - Player2.transform.position.x)/2,0,0);
		}
	
	}
}
