/*
 * Fires the player's equipped weapon. Each frame it reads facing from Controls, takes the first
 * child as the equipped weapon and moves it beside the player. While the right bumper is held and
 * the player is alive, it calls Shoot with per-weapon settings chosen by that child's name. When
 * regular ammo or rockets run out, it asks PickUp to swap back to the handgun.
 */
using UnityEngine;

public class ShootScript : MonoBehaviour
{
	string playerNumber;
	
	float shootTimer = 0;
	
	GameObject equippedWeapon;
	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public GameObject bullet4;
	public GameObject bullet5;

	public GameObject Handgun;

    string direction;
    public int ammo = 0;
	public int rocketAmmo = 0;

	GameObject oldWeapon;
	GameObject weapon;

	// Use this for initialization
	void Start ()
	{
		// Player2 starts facing left, so its starting weapon is mirrored on x at quarter scale, as
		// pickupObject does for a left-facing player.
		if(name == "Player2"){
			weapon = transform.GetChild(0).gameObject;
			weapon.transform.localScale = new Vector3(-transform.localScale.x/4, transform.localScale.y/4, transform.localScale.z/4);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		shootTimer += Time.deltaTime;

		if(name == "Player1")
		{
			playerNumber = "1";
		}
		
		if(name == "Player2")
		{
			playerNumber = "2";
		}

		direction = GetComponent<Controls>().direction;

		if(transform.GetChild(0).gameObject != null){
			equippedWeapon = transform.GetChild(0).gameObject;
		}

		if(GetComponent<Controls>().direction == "right"){
			equippedWeapon.transform.position = transform.position + new Vector3(0.2f,0.5f,0);
		}

		if(GetComponent<Controls>().direction == "left"){
			equippedWeapon.transform.position = transform.position + new Vector3(-0.2f,0.5f,0);
		}

		if (!GetComponent<Controls>().dead && Input.GetAxis("RB_" + playerNumber) > 0)
		{
			if(equippedWeapon.name == "0Handgun"){
				// Arguments are delay, bullet prefab, damage, speed, shake, lifetime, bullets per
				// shot, ammo per bullet and spread. The handgun uses no ammo, so it has no ammo
				// check.
				Shoot(.5f, bullet1, 1, 12, .3f, 1f, 1, 0, 0.01f);
			}
			
			if(equippedWeapon.name == "0Shotgun" && ammo > 0)
			{
				Shoot(1f, bullet2, 2, 20, .2f, .2f, 8, 1, 0.35f);
			}
			
			if(equippedWeapon.name == "0SMG" && ammo > 0)
			{
				Shoot(.1f, bullet3, 1, 15, .25f, .6f, 1, 1, 0.05f);
			}

			if(equippedWeapon.name == "0Sniper" && ammo > 0)
			{
				Shoot(2f, bullet4, 4, 20, .5f, 1f, 1, 1, 0f);
			}
			
			if(equippedWeapon.name == "0RocketLauncher" && rocketAmmo > 0)
			{
				Shoot(3f, bullet5, 5, 10, 1f, 3f, 1, 0, 0f);
			}
		}

        if (ammo <= 0 && equippedWeapon.name != "0Handgun" && equippedWeapon.name != "0RocketLauncher")
        {
            GetComponent<PickUp>().pickupObject("Handgun", Handgun);
            // Ammo is charged per bullet, so a shotgun blast can overdraw it: 3 ammo minus 8
            // pellets leaves -5, which is reset to 0 here.
            ammo = 0;
        }

		if (rocketAmmo <= 0 && equippedWeapon.name == "0RocketLauncher")
		{
			GetComponent<PickUp>().pickupObject("Handgun", Handgun);
		}
	}

    void Shoot(float shootDelay, GameObject bulletType, int damage, float bulletSpeed, float screenShake, float lifeTime, int amount, int ammoConsumption, float angleBorder)
    {

        // shootTimer resets only after a volley, so the delay sets the fire rate; the SMG fires at
        // most every 0.1 seconds while the button is held.
        if (shootTimer > shootDelay)
        {
            AudioSource bulletAudioSource = GameObject.Find("BulletSound").GetComponent<AudioSource>();
            bulletAudioSource.Play();


            for (int i = 0; i < amount; i++)
            {
                GameObject Bullet = Instantiate(bulletType, equippedWeapon.transform.position, Quaternion.identity) as GameObject;

                Bullet.name = bulletType.name;

                Bullet.GetComponent<Bullet>().direction = direction;
                Bullet.GetComponent<Bullet>().lifeTime = lifeTime;
                Bullet.GetComponent<Bullet>().damage = damage;
                // Each bullet's speed varies by up to 2 either side, and its y direction varies by
                // up to angleBorder. A shotgun pellet flies at 18 to 22 with y between -0.35 and
                // 0.35.
                Bullet.GetComponent<Bullet>().bulletSpeed = Random.Range(bulletSpeed - 2, bulletSpeed + 2);
                Bullet.GetComponent<Bullet>().directionVec = new Vector3(1, Random.Range(-angleBorder, angleBorder), 0);

                ammo -= ammoConsumption;
                if(bulletType == bullet5){
                	rocketAmmo -= 1;
				}

                // CameraShake.Shake is called once per bullet, so a shotgun volley calls it eight
                // times.
                if (direction == "left")
                    CameraShake.Shake(new Vector3(-1, 0, 0), screenShake);

                if (direction == "right")
                    CameraShake.Shake(new Vector3(1, 0, 0), screenShake);
            }

            shootTimer = 0f;
        }
    }
}
