/*
 * Moves a player by its stick axes at 3 units a second and mirrors its x scale to face the way it
 * last moved; with no x input it keeps its facing. Health changes go through AddHealth and
 * DecreaseHealth, which update HUD.instance first. Once health reaches 0 the player is dead and
 * stops moving.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
	public int health = 5;
	public string direction = "right";
	public bool dead = false;

	float speed = 3f;

	string playerNumber;
	float hitTime = -1f;

	// Update is called once per frame
	void Update ()
	{
		// Axis names end in the player number, e.g. L_XAxis_2 for Player2.
		if(name == "Player1")
		{
			playerNumber = "1";
		}

		if(name == "Player2")
		{
			playerNumber = "2";
		}

		if (health <= 0) {
			dead = true;
		}

		if (dead) {
			return;
		}

		float x = Input.GetAxis("L_XAxis_" + playerNumber);
		float y = Input.GetAxis("L_YAxis_" + playerNumber);

		transform.position += new Vector3(x, y, 0) * speed * Time.deltaTime;

		if (x > 0) {
			direction = "right";
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}

		if (x < 0) {
			direction = "left";
			transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
	}

	public void AddHealth(int value)
	{
		// At 5 health nothing changes, so the HUD gets no extra heart.
		if (health < 5) {
			HUD.instance.AddLife(name);
			health += value;
		}
	}

	// One life a frame at most: HUD takes the heart from the life count it last read.
	public void DecreaseHealth()
	{
		if (health > 0 && hitTime != Time.time) {
			HUD.instance.DecreaseLife(name);
			health -= 1;
			hitTime = Time.time;
		}
	}
}
