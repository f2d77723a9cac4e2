/*
 * Draws the two-player heads-up display. Each player gets a row of life icons, a portrait and an
 * ammo icon as scene objects, and the ammo counts and round timer are drawn through the
 * immediate-mode GUI. Start builds the icons from the health on each player's Controls, and Update
 * copies health and ammo into fields every frame. DecreaseLife and AddLife find icons by their
 * generated names, so the naming scheme and the cached health values must stay in step.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the display through HUD.instance before any Start
	/// runs.
	/// </summary>
	public static HUD instance;

	private GameObject player1;
	private GameObject player2;

	public GameObject HUD_AMMO;
	public GameObject HUD_LIFE;
	public GameObject HUD_LIFE_EMPTY;

	public GameObject HUD_PORTRAIT_P1;
	public GameObject HUD_PORTRAIT_P2;

	public GUISkin skin;

	private int life_p1;
	private int life_p2;

	private int ammo_p1;
	private int ammo_p2;

	private int maxLife = 5;

	void Awake() {
		instance = this;
	}

	void Start ()
	{
		player1 = GameObject.Find("Player1");
		player2 = GameObject.Find("Player2");

		life_p1 = player1.GetComponent<Controls>().health;
		life_p2 = player2.GetComponent<Controls>().health;

		// Empty slots are laid first and full icons go on top at the same spots. P1 slots run
		// rightward from x = -7 and P2 slots leftward from x = 7 in 0.6 steps, so index 2 sits at
		// -5.8 and 5.8.
		for (int i = 0; i < life_p1; i++) {
			GameObject HUD_LIFE_EMPTY_INSTANCE_P1 = Instantiate(HUD_LIFE_EMPTY, new Vector3(-7f + i * 0.6f, 4f, 0f), Quaternion.identity) as GameObject;
			HUD_LIFE_EMPTY_INSTANCE_P1.name = "P1_EP_" + i;
		}

		for (int i = 0; i < life_p2; i++) {
			GameObject HUD_LIFE_EMPTY_INSTANCE_P2 = Instantiate(HUD_LIFE_EMPTY, new Vector3(7f - i * 0.6f, 4f, 0f), Quaternion.identity) as GameObject;
			HUD_LIFE_EMPTY_INSTANCE_P2.name = "P2_EP_" + i;
		}

		for (int i = 0; i < life_p1; i++) {
			GameObject HUD_LIFE_INSTANCE_P1 = Instantiate(HUD_LIFE, new Vector3(-7f + i * 0.6f, 4f, 0f), Quaternion.identity) as GameObject;
			HUD_LIFE_INSTANCE_P1.name = "P1_HP_" + i;
		}

		for (int i = 0; i < life_p2; i++) {
			GameObject HUD_LIFE_INSTANCE_P2 = Instantiate(HUD_LIFE, new Vector3(7f - i * 0.6f, 4f, 0f), Quaternion.identity) as GameObject;
			HUD_LIFE_INSTANCE_P2.name = "P2_HP_" + i;
		}

		Instantiate(HUD_PORTRAIT_P1, new Vector3(-8f, 4f, 0f), Quaternion.identity);
		Instantiate(HUD_PORTRAIT_P2, new Vector3(8f, 4f, 0f), Quaternion.identity);
		Instantiate(HUD_AMMO, new Vector3(-8f, 3.2f, 0f), Quaternion.identity);
		Instantiate(HUD_AMMO, new Vector3(8f, 3.2f, 0f), Quaternion.identity);
	}
	
	void Update ()
	{
		life_p1 = player1.GetComponent<Controls>().health;
		life_p2 = player2.GetComponent<Controls>().health;

		ammo_p1 = player1.GetComponent<ShootScript>().ammo;
		ammo_p2 = player2.GetComponent<ShootScript>().ammo;
	}

	public void DecreaseLife(string playerName)
	{
		if(playerName == "Player1"){
			// Removes the icon whose index is the cached health minus one; with life_p1 at 3 this
			// destroys "P1_HP_2".
			Destroy(GameObject.Find("P1_HP_" + (life_p1 - 1)));
		}

		if(playerName == "Player2"){
			Destroy(GameObject.Find("P2_HP_" + (life_p2 - 1)));
		}
	}

	public void AddLife(string playerName)
	{
		if(playerName == "Player1" && life_p1 < maxLife){
			// The new full icon takes the cached health as its index and copies the matching empty
			// slot's position; with life_p1 at 3 it becomes "P1_HP_3" over "P1_EP_3".
			GameObject HUD_LIFE_INSTANCE_P1 = Instantiate(HUD_LIFE, GameObject.Find("P1_EP_" + life_p1).transform.position, Quaternion.identity) as GameObject;
			HUD_LIFE_INSTANCE_P1.name = "P1_HP_" + life_p1;
		}

		if(playerName == "Player2" && life_p2 < maxLife){
			GameObject HUD_LIFE_INSTANCE_P2 = Instantiate(HUD_LIFE, GameObject.Find("P2_EP_" + life_p2).transform.position, Quaternion.identity) as GameObject;
			HUD_LIFE_INSTANCE_P2.name = "P2_HP_" + life_p2;
		}
	}

	void OnGUI ()
	{
		GUI.skin = skin;

		//Shadows
		GUI.color = Color.black;
		// Each number is drawn twice, first as a black copy offset by a few pixels and then in
		// white on top, which gives a drop shadow.
		GUI.Box (new Rect (242, 114, 200, 200), "" + ammo_p1);

		GUI.color = Color.black;
		GUI.Box (new Rect (Screen.width-268, 114, 200, 200), "" + ammo_p2);

		//Texts
		GUI.color = Color.white;
		GUI.Box (new Rect (240, 110, 200, 200), "" + ammo_p1);

		GUI.color = Color.white;
		GUI.Box (new Rect (Screen.width-270, 110, 200, 200), "" + ammo_p2);

		//Shadow timer
		GUI.color = Color.black;
		// Called without reset, so reading the timer for display never restarts it.
		GUI.Box (new Rect (Screen.width/2 - 2, 10, 200, 200), "" + LevelSpawner.instance.GetSpendTime().ToString ("0.00"));
		
		//Timer
		GUI.color = Color.red;
		GUI.Box (new Rect (Screen.width/2, 14, 200, 200), "" + LevelSpawner.instance.GetSpendTime().ToString ("0.00"));
	}
}
