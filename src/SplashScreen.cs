/*
 * Shows the splash for four seconds, then fades in a stretched black texture. It loads the Menu
 * scene once the texture is fully opaque.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{

	float timer = 0f;

	float p_alpha;
	public Texture2D black;
	bool fade = false;

	float p_alpha2 = 1f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		timer += Time.deltaTime;

		if(timer > 4f){
			fade = true;
		}

		if(p_alpha >= 1f){
			Application.LoadLevel ("Menu");
		}
	}

	void OnGUI(){
		if(fade){
			// Advances once per OnGUI call, which can run several times a frame; 250 calls take
			// alpha from 0 to 1.
			p_alpha2 = Mathf.MoveTowards(p_alpha2, 0f, 0.004f);
			p_alpha = 1f - p_alpha2;
			
			GUI.color = new Color(1f,1f,1f,p_alpha);
			GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height), black, ScaleMode.StretchToFill, true, 100f);
		}
	}
}
