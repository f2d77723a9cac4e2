/*
 * Lets a player collect pickups by walking over them. Each frame it scans every object tagged
 * "pickup", applies the effect chosen by the object's name and destroys it. Weapon pickups go
 * through pickupObject, which swaps the player's first child for a new weapon named so that
 * ShootScript recognises it.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
	GameObject parent;
	string parentName;
	string playerNumber;

	GameObject[] pickups;

	public GameObject Handgun;
	public GameObject Shotgun;
	public GameObject SMG;
	public GameObject Sniper;
	public GameObject RocketLauncher;

	GameObject oldWeapon;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		pickups = GameObject.FindGameObjectsWithTag ("pickup");

		foreach (GameObject o in pickups){
			// A pickup counts as touched when it lies within 0.5 units vertically and 0.3 units
			// horizontally of the player.
			if(o.transform.position.y >= transform.position.y - 0.5f &&
			   o.transform.position.y <= transform.position.y + 0.5f &&
			   o.transform.position.x <= transform.position.x + 0.3f &&
			   o.transform.position.x >= transform.position.x - 0.3f)
			{
                // Handgun adds no ammo; Shotgun and SMG add 50, Sniper adds 10, and the rocket
                // launcher adds one rocket.
                if (o.name == "Handgun")
                    pickupObject(o.name, Handgun);

                if (o.name == "Shotgun")
                {
                    pickupObject(o.name, Shotgun);
                    GetComponent<ShootScript>().ammo += 50;

                }

                if (o.name == "SMG")
                {
                    pickupObject(o.name, SMG);
                    GetComponent<ShootScript>().ammo += 50;

                }
                
                if (o.name == "Sniper")
                {
                    pickupObject(o.name, Sniper);
                    GetComponent<ShootScript>().ammo += 10;
                }

                if (o.name == "RocketLauncher"){
					pickupObject(o.name, RocketLauncher);
					GetComponent<ShootScript>().rocketAmmo += 1;
				}

				if(o.name == "Ammo"){
					GetComponent<ShootScript>().ammo += 50;
				}

				if(o.name == "HP"){
					GetComponent<Controls>().AddHealth(1);
				}

				Destroy(o);
			}
		}
	}

	public void pickupObject(string weaponPickup, GameObject weaponType)
	{
			if(transform.GetChild(0).gameObject != null)
		{
			oldWeapon = transform.GetChild(0).gameObject;
			// Unity defers Destroy to the end of the frame, so the old weapon stays child 0 until
			// then. Once it is gone, the new weapon becomes child 0.
			Destroy(oldWeapon);

			GameObject weapon = Instantiate(weaponType, transform.position, Quaternion.identity) as GameObject;
			weapon.transform.parent = transform;

			// The weapon gets a quarter of the player's scale, with x negated when the player
			// faces left so it mirrors with them.
			if(GetComponent<Controls>().direction == "left"){
				if(name == "Player2"){
					weapon.transform.localScale = new Vector3(-transform.localScale.x/4, transform.localScale.y/4, transform.localScale.z/4);
				}
				else{
					weapon.transform.localScale = new Vector3(-transform.localScale.x/4, transform.localScale.y/4, transform.localScale.z/4);
				}
			}
			
			if(GetComponent<Controls>().direction == "right"){
				if(name == "Player2"){
					weapon.transform.localScale = new Vector3(transform.localScale.x/4, transform.localScale.y/4, transform.localScale.z/4);
				}
				else{
					weapon.transform.localScale = new Vector3(transform.localScale.x/4, transform.localScale.y/4, transform.localScale.z/4);
				}
			}

			// The "0" prefix forms the names ShootScript compares against, such as "0Shotgun".
			weapon.name = "0" + weaponPickup;
		}
	}
}
