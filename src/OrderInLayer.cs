using UnityEngine;

public class OrderInLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Lower y draws in front: y = 1.5 gives 1000 - (150 + 600) = 250.
		renderer.sortingOrder =  1000 - (((int)(transform.position.y * 100.0f))+600);

		if(gameObject.tag == "weapon"){
			// Weapons use the parent's y and 590, so they sort 10 above their holder.
			renderer.sortingOrder =  1000 - (((int)(transform.parent.position.y * 100.0f))+590);
		}

		if(gameObject.name == "Bullet"){
			renderer.sortingOrder =  1000 - (((int)(transform.position.y * 100.0f))+600);
		}
	}
}
