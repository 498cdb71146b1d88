/*
 * Drives the combat scripts through frames and simulated clicks in one shared scene, then checks
 * health values, spawned "(Clone)" copies, drawn GUI calls, logs and loaded levels. The sphere
 * raycast meets a sphere on its near surface, half a unit before the centre, and the expected hit
 * points below follow from that.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests
{
	public CombatTests()
	{
		// The player-death test expects level 3 to be loaded again, and resetting with 3 is what
		// sets that up.
		Host.Reset(3);
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	}

	static GameObject[] Clones(string name) => Host.objects.Where(o => o.name == name + "(Clone)").ToArray();

	[Fact]
	public void AClickFlashesThenFiresARayThatDamagesEnemiesAndMarksTheGround()
	{
		var gun = new GameObject("Gun");
		gun.AddComponent<AudioSource>();
		FireWeapon weapon = gun.AddComponent<FireWeapon>();
		weapon.muzzleFlash = new GameObject("Flash");
		Renderer flash = weapon.muzzleFlash.AddComponent<Renderer>();
		weapon.firingLight = new GameObject("Light").AddComponent<Light>();
		weapon.GunSmoke = Host.Prefab("Smoke");
		weapon.shotSound = new AudioClip();
		weapon.sparksPrefab = Host.Prefab("Sparks");
		weapon.dirtPrefab = Host.Prefab("Dirt");
		weapon.hitDecal = Host.Prefab("Decal");
		GameObject enemy = Scene.Body("Enemy", new Vector3(0, 0, 20), "Enemy");
		EnemyHealthGUI health = enemy.AddComponent<EnemyHealthGUI>();
		Scene.Body("Ground", new Vector3(0, 0, 30), "Ground");
		Host.Frame();
		Assert.False(flash.enabled);
		Assert.False(weapon.firingLight.enabled);

		// The shot is staged. Within 0.1 seconds the flash, light and smoke are up while the enemy
		// is still at 100. One frame later the flash and light are off, the sound has played and
		// the hit has landed.
		Host.Click();
		Host.Run(0.1f);
		Assert.True(flash.enabled);
		Assert.True(weapon.firingLight.enabled);
		Assert.Single(Clones("Smoke"));
		Assert.Equal(100, health.health);
		Host.Frame();
		Assert.False(flash.enabled);
		Assert.False(weapon.firingLight.enabled);
		Assert.Equal(new[] { weapon.shotSound }, Host.played);
		Assert.Equal(90, health.health);
		// The gun sits at the origin facing +z, so the ray meets the enemy's 0.5 radius sphere at
		// z 20 - 0.5 = 19.5, and the sparks appear there.
		Scene.Near(new Vector3(0, 0, 19.5f), Clones("Sparks").Single().transform.position);

		// With the enemy moved aside, the ray reaches the ground sphere at 30 - 0.5 = 29.5, which
		// gets dirt and a decal rather than sparks.
		enemy.transform.position = new Vector3(50, 0, 0);
		Host.Click();
		Host.Run(0.12f);
		Scene.Near(new Vector3(0, 0, 29.5f), Clones("Dirt").Single().transform.position);
		Scene.Near(new Vector3(0, 0, 29.5f), Clones("Decal").Single().transform.position);

		// With smoke, sound and sparks unset, the shot still deals its 10 damage, and those steps
		// are skipped.
		weapon.GunSmoke = null;
		weapon.shotSound = null;
		weapon.sparksPrefab = null;
		enemy.transform.position = new Vector3(0, 0, 20);
		Host.Click();
		Host.Run(0.12f);
		Assert.Equal(80, health.health);
		Assert.Equal(2, Host.played.Count);
		Assert.Equal(2, Clones("Smoke").Length);
	}

	[Fact]
	public void DamageShowsTheEnemysBarForASecondAndTheLastEnemysDeathWinsTheLevel()
	{
		new GameObject("FordFalcon") { tag = "Player" }.AddComponent<PlayerHealthGUI>();
		EnemyHealthGUI[] enemies = new[] { 0f, 5f }.Select(x =>
		{
			EnemyHealthGUI e = Scene.Body("Enemy", new Vector3(x, 0, 10), "Enemy").AddComponent<EnemyHealthGUI>();
			e.playerName = "Grunt";
			e.deathFX = Host.Prefab("Blast");
			e.deadPrefab = Host.Prefab("Wreck");
			return e;
		}).ToArray();
		Host.Frame();
		Assert.DoesNotContain(Host.drawn, d => d.text == "Grunt");

		// A 40 damage hit leaves 60 health and brings up the bar, whose texture is 48 wide, which
		// is 60 percent of the 80 used for a full bar.
		enemies[0].SendMessage("ApplyDamage", 40f);
		Host.Frame();
		Assert.Equal(60, enemies[0].health);
		// (0, 1.5, 11.5) seen from the origin: 87 pixels above the middle of a 1024 x 768 screen.
		float top = 768 - (384 + 1.5f / 11.5f * 384 / 0.57735f);
		int label = Host.drawn.FindIndex(d => d.text == "Grunt");
		Assert.Single(Host.drawn, d => d.text == "Grunt");
		Assert.Equal(new[] { "Box", "DrawTexture", "Label" }, Host.drawn.Skip(label - 2).Take(3).Select(d => d.kind));
		Rect bar = Host.drawn[label - 1].rect;
		Assert.Equal(459, bar.x, 0.01f);
		Assert.Equal(top + 1, bar.y, 0.01f);
		Assert.Equal(48, bar.width);
		Host.Run(1);
		Assert.DoesNotContain(Host.drawn, d => d.text == "Grunt");

		// 59.5 more damage leaves 0.5 health, which already counts as dead: the enemy is
		// destroyed, and the blast and wreck appear where it stood.
		enemies[0].SendMessage("ApplyDamage", 59.5f);
		Host.Frame();
		Assert.False(enemies[0]);
		Scene.Near(new Vector3(0, 0, 10), Clones("Blast").Single().transform.position);
		Scene.Near(new Vector3(0, 0, 10), Clones("Wreck").Single().transform.position);
		Host.Run(2.5f);
		Assert.Null(Application.loadedLevelName);

		// Killing the last enemy logs the win within 1.98 seconds, but "World-01" loads only one
		// frame later.
		enemies[1].SendMessage("ApplyDamage", 100f);
		Host.Run(1.98f);
		Assert.Contains("YOU WIN", Host.logs);
		Assert.Null(Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("World-01", Application.loadedLevelName);
	}

	[Fact]
	public void TheSpawnerPutsOneEnemyAtEachSpawnPoint()
	{
		GameObject prefab = Host.Prefab("Soldier");
		var spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
		spawner.enemyPrefab = prefab;
		Host.Frame();
		Assert.Empty(Clones("Soldier"));

		Host.Reset();
		// Each spawn point gets one clone placed at its position and turned to its facing, in the
		// same order as the points.
		GameObject[] points = Enumerable.Range(1, 2).Select(i => new GameObject("Spawn") { tag = "Spawn" }).ToArray();
		points[0].transform.position = new Vector3(5, 0, 5);
		points[1].transform.eulerAngles = new Vector3(0, 90, 0);
		new GameObject("Spawner").AddComponent<EnemySpawner>().enemyPrefab = prefab;
		Host.Frame();
		GameObject[] soldiers = Clones("Soldier");
		Assert.Equal(2, soldiers.Length);
		for (int i = 0; i < 2; i++)
		{
			Scene.Near(points[i].transform.position, soldiers[i].transform.position);
			Scene.Near(points[i].transform.forward, soldiers[i].transform.forward);
		}
	}

	[Fact]
	public void ATurretInRangeFacesThePlayerAndFiresEveryDelayAndOutOfRangeDoesNeither()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(30, 0, 0);
		var turret = new GameObject("Turret");
		var firePoint = new GameObject("FirePoint");
		firePoint.transform.parent = turret.transform;
		firePoint.transform.position = new Vector3(0, 1, 1);
		GameObject rocket = Host.Prefab("Rocket");
		rocket.AddComponent<Rigidbody>();
		Turrets turrets = turret.AddComponent<Turrets>();
		turrets.ammoPrefab = rocket.transform;
		turrets.fireDelay = 0.5f;
		// At 30 units the player is out of range, so no rocket is fired and the turret keeps its
		// default facing.
		Host.Run(1);
		Assert.Empty(Clones("Rocket"));
		Scene.Near(Vector3.forward, turret.transform.forward);

		player.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		// At 10 units the turret turns to face the player along +x and fires at once from the fire
		// point, which turned with it.
		Scene.Near(new Vector3(1, 0, 0), turret.transform.forward);
		GameObject shot = Clones("Rocket").Single();
		Scene.Near(firePoint.transform.position, shot.transform.position);
		// With mass 1, AddForce adds force times fixedDeltaTime to the velocity, so the rocket got
		// a single push of 3500 forward and 130 up.
		Scene.Near(new Vector3(3500, 130, 0) * Time.fixedDeltaTime, shot.GetComponent<Rigidbody>().velocity);
		// With a 0.5 delay, the second rocket comes between 0.46 and 0.52 seconds after the first.
		Host.Run(0.46f);
		Assert.Single(Clones("Rocket"));
		Host.Run(0.06f);
		Assert.Equal(2, Clones("Rocket").Length);

		player.transform.position = new Vector3(0, 0, -30);
		Host.Run(1);
		Assert.Equal(2, Clones("Rocket").Length);
		Scene.Near(new Vector3(1, 0, 0), turret.transform.forward);
	}

	[Fact]
	public void ARocketHurtsThePlayerOrDirtiesTheGroundAndFliesOnPastAnythingElse()
	{
		GameObject falcon = Scene.Body("FordFalcon", new Vector3(0, 0, 20), "Player");
		PlayerHealthGUI health = falcon.AddComponent<PlayerHealthGUI>();
		var driver = new GameObject("Driver");
		driver.transform.parent = falcon.transform;
		PlayerHealthGUI driverHealth = driver.AddComponent<PlayerHealthGUI>();
		GameObject prefab = Host.Prefab("Rocket");
		prefab.AddComponent<Collider>().isTrigger = true;
		RocketDamage damage = prefab.AddComponent<RocketDamage>();
		damage.explosionPrefab = Host.Prefab("Explosion");
		damage.dirtPrefab = Host.Prefab("Dirt");
		var rocket = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, -5), Quaternion.identity);

		Scene.Touch(rocket, Scene.Body("AI car", new Vector3(5, 0, 0), "AI"));
		Host.Frame();
		Assert.True(rocket);
		Assert.Empty(Clones("Explosion").Concat(Clones("Dirt")));
		Scene.Touch(rocket, falcon);
		Host.Frame();
		Assert.False(rocket);
		// The driver is a child of the player car, so both health scripts take the same 10 damage
		// from one hit.
		Assert.Equal(90, health.playerHealth);
		Assert.Equal(90, driverHealth.playerHealth);
		Scene.Near(falcon.transform.position, Clones("Explosion").Single().transform.position);

		rocket = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, -5), Quaternion.identity);
		// A second rocket hitting the ground leaves dirt at the ground's position and does no
		// damage to the player.
		Scene.Touch(rocket, Scene.Body("Ground", new Vector3(0, 0, -30), "Ground"));
		Host.Frame();
		Assert.False(rocket);
		Scene.Near(new Vector3(0, 0, -30), Clones("Dirt").Single().transform.position);
		Assert.Equal(90, health.playerHealth);
	}

	[Fact]
	public void ThePlayersBarShrinksWithDamageAndItsDeathEndsTheLevelAndStartsItAgain()
	{
		new GameObject("LevelLost").AddComponent<EndLevelScript>();
		GameObject enemy = Scene.Body("Enemy", new Vector3(5, 0, 5), "Enemy");
		GameObject player = Scene.Body("FordFalcon", new Vector3(0, 0, 10), "Player");
		PlayerHealthGUI health = player.AddComponent<PlayerHealthGUI>();
		health.playerName = "Falcon";
		health.deathFX = Host.Prefab("Blast");
		health.deadPlayerPrefab = Host.Prefab("Burnt car");
		Host.Frame();
		// The player's bar is 80 wide at full health and scales with health: 30 health gives 80 ×
		// 0.3 = 24.
		Assert.Equal(80, Host.drawn.Single(d => d.kind == "DrawTexture").rect.width);
		Assert.Contains(Host.drawn, d => d.kind == "Label" && d.text == "Falcon");

		player.SendMessage("ApplyDamagePlayer", 70f);
		Host.Frame();
		Assert.Equal(30, health.playerHealth);
		Assert.Equal(24, Host.drawn.Single(d => d.kind == "DrawTexture").rect.width, 0.001f);

		// As with enemies, 0.5 health left counts as dead. The enemy is deactivated and "YOU LOSE"
		// is logged.
		player.SendMessage("ApplyDamagePlayer", 29.5f);
		Host.Frame();
		Assert.False(player);
		Assert.False(enemy.active);
		Scene.Near(new Vector3(0, 0, 10), Clones("Blast").Single().transform.position);
		Scene.Near(new Vector3(0, 0, 10), Clones("Burnt car").Single().transform.position);
		Assert.Contains("YOU LOSE", Host.logs);
		// The reload waits about two seconds, then clears the scene and loads level 3 again.
		Host.Run(1.96f);
		Assert.NotEmpty(Host.objects);
		Host.Frame();
		Assert.Empty(Host.objects);
		Assert.Equal(3, Application.loadedLevel);
	}
}
