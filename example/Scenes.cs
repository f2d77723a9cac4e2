// The Splash, Menu and Game scenes built in code, as the Unity editor's scenes would hold them; the art is blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each builder runs when Application.Step loads that name, after the old scene's roots are
	/// cleared, so every load makes fresh objects.
	/// </summary>
	public static void Register()
	{
		Application.levels["Splash"] = Splash;
		Application.levels["Menu"] = Menu;
		Application.levels["Game"] = Game;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D(64, 16) { name = name };
	}

	/// <summary>
	/// A prefab is kept out of Application.roots, so nothing finds or updates it until
	/// Object.Instantiate clones it into the scene.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name, true);
		prefab.tag = tag;
		return prefab;
	}

	/// <summary>
	/// Drawn objects get a Renderer, whose sortingOrder Program prints, and an OrderInLayer.
	/// </summary>
	static GameObject Drawn(GameObject o)
	{
		o.AddComponent<Renderer>();
		o.AddComponent<OrderInLayer>();
		return o;
	}

	static void Splash()
	{
		new GameObject("Splash").AddComponent<SplashScreen>().black = Art("black");
	}

	static void Menu()
	{
		MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.Logo = Art("Logo");
		menu.New = Art("New");
		menu.NewS = Art("NewS");
		menu.Exit = Art("Exit");
		menu.ExitS = Art("ExitS");
	}

	static void Game()
	{
		GameObject effect = Prefab("Explosion", "Untagged");
		effect.AddComponent<lateDestroy>();

		GameObject obstacle = Prefab("Obstacle", "obstacle");
		obstacle.AddComponent<Obstacle>().health = 3;
		obstacle.GetComponent<Obstacle>().destroyed = effect;

		GameObject enemy = Prefab("Enemy", "enemy");
		enemy.AddComponent<Obstacle>().health = 2;
		enemy.GetComponent<Obstacle>().destroyed = effect;

		GameObject[] bullets = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Index 0 is named Bullet and the others Bullet2 to Bullet5, e.g. i = 4 gives
			// "Bullet5".
			bullets[i] = Drawn(Prefab(i == 0 ? "Bullet" : "Bullet" + (i + 1), "Untagged"));
			bullets[i].AddComponent<Bullet>();
		}

		GameObject[] weapons = new GameObject[5];
		string[] weaponNames = { "Handgun", "Shotgun", "SMG", "Sniper", "RocketLauncher" };
		for (int i = 0; i < 5; i++)
			weapons[i] = Drawn(Prefab(weaponNames[i], "weapon"));
		// Only the Handgun and Shotgun prefabs get a firing script and a bullet.
		weapons[0].AddComponent<Handgun>().bulletPrefab = bullets[0];
		weapons[1].AddComponent<Shotgun>().bulletPrefab = bullets[1];

		// The level is a prefab too, so it and its pickups enter the scene only as a clone.
		GameObject level = Prefab("Tennis", "Untagged");
		Tennis tennis = level.AddComponent<Tennis>();
		tennis.obstacles = new GameObject[] { obstacle };
		tennis.background = Prefab("Background", "Untagged");
		tennis.minObstacles = 3;
		tennis.maxObstacles = 6;
		string[] pickups = { "Handgun", "Shotgun", "SMG", "Sniper", "RocketLauncher", "Ammo", "HP" };
		for (int i = 0; i < pickups.Length; i++) {
			GameObject pickup = new GameObject(pickups[i]);
			pickup.tag = "pickup";
			// Each pickup starts in the scene; setting its parent detaches it from
			// Application.roots and files it under the level prefab. Positions run x = -6 + 2i
			// along y = -4, so Handgun sits at -6 and HP at 6.
			pickup.transform.parent = level.transform;
			pickup.transform.position = new Vector3(-6 + 2 * i, -4, 0);
		}

		for (int i = 1; i <= 2; i++) {
			GameObject player = Drawn(new GameObject("Player" + i));
			player.tag = "Player";
			// Player1 starts at x = -5 facing right, Player2 at x = 5 facing left with its x scale
			// mirrored.
			player.transform.position = new Vector3(i == 1 ? -5 : 5, 0, 0);
			Controls controls = player.AddComponent<Controls>();
			if (i == 2) {
				controls.direction = "left";
				player.transform.localScale = new Vector3(-1, 1, 1);
			}
			ShootScript shoot = player.AddComponent<ShootScript>();
			shoot.bullet1 = bullets[0];
			shoot.bullet2 = bullets[1];
			shoot.bullet3 = bullets[2];
			shoot.bullet4 = bullets[3];
			shoot.bullet5 = bullets[4];
			shoot.Handgun = weapons[0];
			PickUp pickUp = player.AddComponent<PickUp>();
			pickUp.Handgun = weapons[0];
			pickUp.Shotgun = weapons[1];
			pickUp.SMG = weapons[2];
			pickUp.Sniper = weapons[3];
			pickUp.RocketLauncher = weapons[4];
			// The clone enters the scene at once; renamed and parented, it becomes child 0 of the
			// player, which Program and the tests read as the held weapon.
			GameObject weapon = (GameObject)Object.Instantiate(weapons[0], player.transform.position, Quaternion.identity);
			weapon.name = "0Handgun";
			weapon.transform.parent = player.transform;
		}

		new GameObject("BulletSound").AddComponent<AudioSource>();
		GameObject camera = new GameObject("Main Camera");
		// The position is set before CameraShake is added because adding a MonoBehaviour to a
		// scene object sends Awake at once, and Awake records this start position.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<CameraShake>();
		new GameObject("MidLine").AddComponent<MidLine>();

		HUD hud = new GameObject("HUD").AddComponent<HUD>();
		hud.HUD_AMMO = Prefab("AmmoIcon", "Untagged");
		hud.HUD_LIFE = Prefab("Heart", "Untagged");
		hud.HUD_LIFE_EMPTY = Prefab("EmptyHeart", "Untagged");
		hud.HUD_PORTRAIT_P1 = Prefab("Portrait1", "Untagged");
		hud.HUD_PORTRAIT_P2 = Prefab("Portrait2", "Untagged");

		new GameObject("Spawner").AddComponent<EnemySpawner>().enemy = enemy;
		new GameObject("LevelSpawner").AddComponent<LevelSpawner>().levels = new GameObject[] { level };
	}
}
