/*
 * Two-item start menu driven by player one's left stick and A button. Stick steps move a counter
 * whose parity picks Play or Exit, and Update acts when A is pressed. OnGUI draws the logo and the
 * highlighted texture variant of the selected item.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Texture2D Logo;
	public Texture2D New;
	public Texture2D NewS;
	public Texture2D Exit;
	public Texture2D ExitS;

	private int menuCounter = 0;
	private int menuSelected = 1;
	private bool canSwitch = true;

	private string menuText = "Play";

	int textWidth = 80;

	float deadpoint = 0.2f;

	void Start ()
	{
	}

	void Update ()
	{
		print (canSwitch + "" + menuCounter);

		// Pushing past the 0.2 dead zone moves one step. canSwitch then blocks further steps until
		// the stick returns inside the dead zone, so holding it moves only once.
		if (Input.GetAxis ("L_YAxis_1") < -deadpoint && canSwitch == true) {
			menuCounter += 1;
			canSwitch = false;
		}

		if (Input.GetAxis ("L_YAxis_1") > deadpoint && canSwitch == true) {
			menuCounter -= 1;
			canSwitch = false;
		}

		if (Input.GetAxis ("L_YAxis_1") > -deadpoint && Input.GetAxis ("L_YAxis_1") < deadpoint) {
			canSwitch = true;
		}

		// Mathf.Abs keeps negative counts working, since in C# -3 % 2 is -1; with it, -3 gives 1
		// and selects Exit.
		if (Mathf.Abs (menuCounter) % 2 == 0) {
			menuSelected = 1;
			menuText = "Play";
		}

		if (Mathf.Abs (menuCounter) % 2 == 1) {
			menuSelected = 2;
			menuText = "Exit";
		}

		if (Input.GetAxis ("A_1") > 0 && menuSelected == 1) {
			Application.LoadLevel ("Game");
		}

		if (Input.GetAxis ("A_1") > 0 && menuSelected == 2) {
			Application.Quit();
		}
	}

	void OnGUI ()
	{
		GUI.DrawTexture (new Rect (Screen.width / 2 - Logo.width, Screen.height * 0.2f, Logo.width * 2, Logo.height * 2), Logo);

		GUI.skin.label.fontSize = 40;

		if (menuSelected == 1) {
			// Item textures are drawn centered at four times their size, with Exit placed five New
			// heights below Play.
			GUI.DrawTexture (new Rect (Screen.width / 2 - New.width * 2, Screen.height * 0.5f, New.width * 4, New.height * 4), NewS);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Exit.width * 2, Screen.height * 0.5f + New.height * 5, Exit.width * 4, Exit.height * 4), Exit);

		}

		if (menuSelected == 2) {
			GUI.DrawTexture (new Rect (Screen.width / 2 - New.width * 2, Screen.height * 0.5f, New.width * 4, New.height * 4), New);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Exit.width * 2, Screen.height * 0.5f + New.height * 5, Exit.width * 4, Exit.height * 4), ExitS);
		}

	}

}
