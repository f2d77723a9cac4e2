// One test a job of shared/JOBS.md, run through the scenes that the example builds, then the rules the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Time.time and other static engine state carry over between tests, so tests wait by relative
	/// time; the one Step builds the queued scene and runs its first frame.
	/// </summary>
	static void Load(string level)
	{
		Input.axes.Clear();
		Scenes.Register();
		Application.LoadLevel(level);
		Application.Step();
	}

	static void Wait(float seconds)
	{
		// Whole frames of 1/60 s run until the time is reached, so Wait(1f) is about 60 frames.
		for (float end = Time.time + seconds; Time.time < end; )
			Application.Step();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string[] Drawn()
	{
		// Texture names of the last frame's calls in draw order; a Box call has no texture, so
		// this suits frames that only draw textures.
		return GUI.calls.Select(c => c.texture.name).ToArray();
	}

	// The Game scene with its level made, and no obstacle in the way
	static void LoadGame()
	{
		// Two frames give the level its obstacles; Destroy takes effect at the end of a frame, so
		// one more Step clears them.
		Load("Game");
		Application.Step();
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("obstacle"))
			Object.Destroy(o);
		Application.Step();
	}

	static void Take(string player, string pickup)
	{
		// Two frames after the move are enough here for the pickup to act.
		Find(player).transform.position = Find(pickup).transform.position;
		Application.Step();
		Application.Step();
	}

	static void Fire(string axis)
	{
		// The loop ends as soon as any Bullet is in the scene, so callers let earlier bullets
		// expire (lifeTime 1 s) before firing again.
		Input.axes[axis] = 1;
		while (GameObject.FindObjectsOfType<Bullet>().Length == 0)
			Application.Step();
		Input.axes[axis] = 0;
	}

	[Fact]
	public void SplashFadesInThenLoadsMenu()
	{
		Load("Splash");
		// Nothing is drawn before 3.9 s; by 4.2 s the black texture fills the 1024-wide screen
		// with alpha rising at least 0.02 but not past 0.1, and about 8.5 s in the Menu is loaded.
		Wait(3.9f);
		Assert.Empty(GUI.calls);
		Wait(0.2f);
		float alpha = GUI.calls[0].color.a;
		Wait(0.1f);
		Assert.Equal(new[] { "black" }, Drawn());
		Assert.Equal(1024, GUI.calls[0].rect.width);
		Assert.InRange(GUI.calls[0].color.a, alpha + 0.02f, 0.1f);
		Wait(4.3f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuMovesOncePerPushAndStartsOrQuits()
	{
		Load("Menu");
		// New starts selected; a held push moves the selection once, the stick must return to 0
		// before the next push counts, and A on New loads Game by the second frame.
		Assert.Equal(new[] { "Logo", "NewS", "Exit" }, Drawn());
		Input.axes["L_YAxis_1"] = -1;
		Wait(0.5f);
		Assert.Equal(new[] { "Logo", "New", "ExitS" }, Drawn());
		Input.axes["L_YAxis_1"] = 0;
		Application.Step();
		Input.axes["L_YAxis_1"] = 1;
		Application.Step();
		Assert.Equal(new[] { "Logo", "NewS", "Exit" }, Drawn());
		Input.axes["A_1"] = 1;
		Application.Step();
		Application.Step();
		Assert.Equal("Game", Application.loadedLevelName);

		Load("Menu");
		// Up and A together on a fresh menu must quit, so up from New selects Exit.
		Input.axes["L_YAxis_1"] = 1;
		Input.axes["A_1"] = 1;
		Application.Step();
		Assert.True(Application.quitting);
	}

	[Fact]
	public void LevelMakesBackgroundAndObstacles()
	{
		Load("Game");
		Application.Step();
		Assert.NotNull(Find("CurrentLevel").GetComponent<Tennis>());
		Assert.NotNull(Find("CurrentBG"));
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag("obstacle");
		// The range matches minObstacles 3 and maxObstacles 6 from Scenes.
		Assert.InRange(obstacles.Length, 3, 6);
		foreach (GameObject o in obstacles) {
			Assert.InRange(Mathf.Abs(o.transform.position.x), 3f, 8f);
			Assert.InRange(o.transform.position.y, -5f, 3f);
		}
		Assert.InRange(LevelSpawner.instance.GetSpendTime(), 0f, 0.05f);
	}

	[Fact]
	public void LevelChangesAfterAMinute()
	{
		Load("Game");
		// By 59 s the spawner has made enemies; crossing 60 s swaps in a new CurrentLevel, removes
		// every old obstacle and enemy and raises difficulty to 2.
		Wait(59f);
		GameObject level = Find("CurrentLevel");
		GameObject[] old = GameObject.FindGameObjectsWithTag("obstacle").Concat(GameObject.FindGameObjectsWithTag("enemy")).ToArray();
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("enemy"));
		Wait(1.1f);
		Assert.NotSame(level, Find("CurrentLevel"));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("obstacle"));
		Assert.Empty(old.Intersect(GameObject.FindObjectsOfType<GameObject>()));
		Assert.InRange(LevelSpawner.instance.GetSpendTime(), 0f, 1f);
		Assert.Equal(2, Find("Spawner").GetComponent<EnemySpawner>().difficulty);
	}

	[Fact]
	public void EnemiesComeMoreOftenAtHigherDifficulty()
	{
		Load("Game");
		// At difficulty 1 the first enemy comes once the timer passes 10 s. At difficulty 4 the
		// delay is 10 / 4 = 2.5 s, so about four more come in the next 10 s, 5 in all, or 4 if the
		// last falls just past the wait.
		Wait(10.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));
		Find("Spawner").GetComponent<EnemySpawner>().difficulty = 4;
		Wait(10f);
		Assert.InRange(GameObject.FindGameObjectsWithTag("enemy").Length, 4, 5);
	}

	[Fact]
	public void HudShowsHeartsAmmoAndTimer()
	{
		Load("Game");
		for (int i = 0; i < 5; i++)
			foreach (string heart in new[] { "P1_EP_", "P2_EP_", "P1_HP_", "P2_HP_" })
				Assert.NotNull(Find(heart + i));
		Assert.Null(Find("P1_HP_5"));
		Assert.NotNull(Find("Portrait2(Clone)"));
		Assert.Equal(2, GameObject.FindObjectsOfType<GameObject>().Count(o => o.name == "AmmoIcon(Clone)"));
		Find("Player2").GetComponent<ShootScript>().ammo = 7;
		Wait(1f);
		// Player2's ammo of 7 shows in the second and fourth texts, and the sixth is GetSpendTime
		// with two decimals.
		Assert.Equal(new[] { "0", "7", "0", "7" }, GUI.calls.Take(4).Select(c => c.text));
		Assert.Equal(new[] { Color.black, Color.black, Color.white, Color.white, Color.black, Color.red }, GUI.calls.Select(c => c.color));
		Assert.Equal(LevelSpawner.instance.GetSpendTime().ToString("0.00"), GUI.calls[5].text);
	}

	[Fact]
	public void PlayersMoveAndFaceTheStickUnlessDead()
	{
		LoadGame();
		GameObject player = Find("Player1");
		Input.axes["L_XAxis_1"] = -1;
		Input.axes["L_YAxis_1"] = 1;
		Wait(1f);
		// Speed 3 for 1 s at axes (-1, 1) takes Player1 from (-5, 0) to about (-8, 3).
		Assert.InRange(player.transform.position.x, -8.1f, -7.9f);
		Assert.InRange(player.transform.position.y, 2.9f, 3.1f);
		Assert.Equal("left", player.GetComponent<Controls>().direction);
		Assert.True(player.transform.localScale.x < 0);
		Assert.True(player.transform.GetChild(0).position.x < player.transform.position.x);

		// At health 0 the next Update marks the player dead, so it neither moves nor fires and the
		// sound never plays.
		player.GetComponent<Controls>().health = 0;
		Input.axes["RB_1"] = 1;
		Application.Step();
		Vector3 at = player.transform.position;
		Wait(1f);
		Assert.Equal(at, player.transform.position);
		Assert.Empty(GameObject.FindObjectsOfType<Bullet>());
		Assert.Equal(0, Find("BulletSound").GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void ShootingUsesTheHeldWeaponAndItsAmmo()
	{
		LoadGame();
		Fire("RB_1");
		Bullet bullet = GameObject.FindObjectsOfType<Bullet>().Single();
		Assert.Equal("Bullet", bullet.name);
		Assert.Equal(1, bullet.damage);
		Assert.Equal(1, Find("BulletSound").GetComponent<AudioSource>().plays);
		// The shot moves the camera right of its start at x = 0; Player2's leftward rocket later
		// moves it left.
		Assert.True(Find("Main Camera").transform.position.x > 0);

		Take("Player1", "Shotgun");
		ShootScript shoot = Find("Player1").GetComponent<ShootScript>();
		// With one shell left a Shotgun blast makes 8 Bullet2 pellets, empties ammo and puts the
		// Handgun back as child 0.
		shoot.ammo = 1;
		Wait(1f);
		Fire("RB_1");
		Assert.Equal(8, GameObject.FindObjectsOfType<Bullet>().Count(b => b.name == "Bullet2"));
		Application.Step();
		Assert.Equal(0, shoot.ammo);
		Assert.Equal("0Handgun", Find("Player1").transform.GetChild(0).name);

		Take("Player2", "RocketLauncher");
		shoot = Find("Player2").GetComponent<ShootScript>();
		Wait(3f);
		Fire("RB_2");
		Application.Step();
		Bullet rocket = GameObject.FindObjectsOfType<Bullet>().Single(b => b.direction == "left");
		Assert.Equal("Bullet5", rocket.name);
		// Player2 faces left, so its rocket starts more than 0.3 to its left.
		Assert.True(rocket.transform.position.x < Find("Player2").transform.position.x - 0.3f);
		Assert.Equal(0, shoot.rocketAmmo);
		Assert.Equal("0Handgun", Find("Player2").transform.GetChild(0).name);
		Assert.True(Find("Main Camera").transform.position.x < 0);
	}

	[Fact]
	public void BulletsHitTheOtherPlayerAndObstaclesButNotTheShooter()
	{
		LoadGame();
		Find("Player2").transform.position = new Vector3(-2, 0.3f, 0);
		Fire("RB_1");
		// Bullet.Start already took Player1 as shooter, so moving Player1 onto its own bullet
		// leaves it unhurt, while Player2 in the path loses a heart and P2_HP_4.
		Find("Player1").transform.position = GameObject.FindObjectsOfType<Bullet>()[0].transform.position;
		Wait(0.5f);
		Assert.Empty(GameObject.FindObjectsOfType<Bullet>());
		Assert.Equal(5, Find("Player1").GetComponent<Controls>().health);
		Assert.Equal(4, Find("Player2").GetComponent<Controls>().health);
		Assert.Null(Find("P2_HP_4"));
		Assert.NotNull(Find("P2_HP_3"));

		GameObject enemy = (GameObject)Object.Instantiate(Find("Spawner").GetComponent<EnemySpawner>().enemy, new Vector3(-4, 1, 0), Quaternion.identity);
		Wait(0.5f);
		Fire("RB_1");
		Wait(0.2f);
		Assert.Equal(1, enemy.GetComponent<Obstacle>().health);
		Assert.Empty(GameObject.FindObjectsOfType<Bullet>());
	}

	[Fact]
	public void EveryHitTakesOneHeartUntilDead()
	{
		LoadGame();
		Find("Player2").transform.position = new Vector3(-3.5f, 0.3f, 0);
		Take("Player1", "Shotgun");
		Find("Player1").transform.position = new Vector3(-5, 0, 0);
		// Three blasts of 8 pellets hit Player2 1.5 units away, yet hitTime lets each frame take
		// one heart at most, so health ends between 0 and 2 and only hearts P2_HP_0 to health - 1
		// remain.
		for (int shot = 0; shot < 3; shot++) {
			Wait(1f);
			Fire("RB_1");
		}
		Wait(0.5f);
		Controls player2 = Find("Player2").GetComponent<Controls>();
		Assert.InRange(player2.health, 0, 2);
		for (int i = 0; i < 5; i++)
			Assert.Equal(i < player2.health, Find("P2_HP_" + i) != null);
		if (player2.health == 0)
			Assert.True(player2.dead);
	}

	[Fact]
	public void ObstacleLeavesItsEffectForOneFrame()
	{
		Load("Game");
		Application.Step();
		GameObject obstacle = GameObject.FindGameObjectsWithTag("obstacle")[0];
		// Damage 3 on the obstacle's 3 health: next frame it is gone and Explosion(Clone) sits
		// where it was, then is scaled between 0.6 and 1, and is gone one frame later.
		obstacle.GetComponent<Obstacle>().DecreaseHealth(3);
		Application.Step();
		Assert.DoesNotContain(obstacle, GameObject.FindObjectsOfType<GameObject>());
		GameObject effect = Find("Explosion(Clone)");
		Assert.Equal(obstacle.transform.position, effect.transform.position);
		Application.Step();
		Assert.InRange(effect.transform.localScale.x, 0.6f, 1f);
		Application.Step();
		Assert.Null(Find("Explosion(Clone)"));
	}

	[Fact]
	public void PickupsGiveWeaponsAmmoAndLives()
	{
		LoadGame();
		Take("Player2", "Sniper");
		GameObject player = Find("Player2");
		Transform weapon = player.transform.GetChild(0);
		Assert.Equal("0Sniper", weapon.name);
		Assert.True(weapon.localScale.x * player.transform.localScale.x < 0);
		Assert.Null(Find("Sniper"));
		Take("Player2", "Ammo");
		Assert.Equal(60, player.GetComponent<ShootScript>().ammo);

		Controls controls = player.GetComponent<Controls>();
		// Losing one life removes heart 4; the HP pickup restores it, and AddHealth at 5 adds
		// neither health nor a sixth heart.
		controls.DecreaseHealth();
		Application.Step();
		Assert.Null(Find("P2_HP_4"));
		Take("Player2", "HP");
		Assert.Equal(5, controls.health);
		Assert.NotNull(Find("P2_HP_4"));
		controls.AddHealth(1);
		Application.Step();
		Assert.Equal(5, controls.health);
		Assert.Null(Find("P2_HP_5"));
	}

	[Fact]
	public void WeaponScriptsFireOnceASecond()
	{
		LoadGame();
		Transform handgun = Find("Player1").transform.GetChild(0);
		Assert.Equal(Find("Player1").transform.position.x + 0.5f, handgun.position.x);
		Input.axes["R_Trigger_1"] = 1;
		Wait(1.3f);
		Assert.Equal("right", GameObject.FindObjectsOfType<Bullet>().Single().direction);
		Input.axes["R_Trigger_1"] = 0;

		Take("Player2", "Shotgun");
		Input.axes["RB_Trigger_2"] = 1;
		Wait(1.1f);
		Assert.Equal("left", GameObject.FindObjectsOfType<Bullet>().Single(b => b.name == "Bullet2(Clone)").direction);
	}

	[Fact]
	public void MidLineStaysHalfwayAndOrderFollowsHeight()
	{
		LoadGame();
		Input.axes["L_XAxis_1"] = 1;
		Input.axes["L_YAxis_1"] = -1;
		Wait(0.5f);
		Input.axes.Clear();
		Application.Step();
		GameObject player = Find("Player1");
		Assert.Equal((player.transform.position.x + 5f) / 2, Find("MidLine").transform.position.x, 3);
		int y = (int)(player.transform.position.y * 100);
		// 0.5 s at y axis -1 and speed 3 moves Player1 to about y = -1.5, so y is about -150 and
		// the order 1000 - 450 = 550; the weapon's is 10 higher, 560.
		Assert.Equal(1000 - (y + 600), player.GetComponent<Renderer>().sortingOrder);
		Assert.Equal(1000 - (y + 590), player.transform.GetChild(0).GetComponent<Renderer>().sortingOrder);
	}
}
