/*
 * Drives the gameplay components through whole frames of the test engine and checks what each
 * frame leaves in Engine.objects. Prefabs are made inactive and copied with Object.Instantiate.
 * Their copies are then found by name: the prefab's name followed by "(Clone)". Input is given by
 * adding a button to Input.pressed or setting Input.axes before a frame. Time passes only as
 * frames, fifty to a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest {
	static GameObject Prefab(string tag, params System.Type[] components)
	{
		GameObject prefab = Make(tag, 0, 0, components);
		// Inactive, so the template itself takes no part in the frames; only the copies made by At
		// or by the components under test should act.
		prefab.SetActive(false);
		return prefab;
	}

	static GameObject[] Clones(GameObject prefab)
	{
		// Make names an object after its tag, so a prefab tagged "Rocket" matches copies named
		// "Rocket(Clone)". Other objects with the same tag are not counted.
		return Engine.objects.Where(g => g.name == prefab.name + "(Clone)").ToArray();
	}

	static GameObject At(GameObject prefab, float x)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, 0), Quaternion.identity);
	}

	static void Press(string button)
	{
		// Each call runs exactly one frame, so it costs 0.02 seconds of game time.
		Input.pressed.Add(button);
		Frames(1);
	}

	/// <summary>
	/// A parachute crate: the root holds the Animator, its child the pickup with its Bomb.
	/// </summary>
	static GameObject Crate(float x, GameObject explosion)
	{
		GameObject crate = Make("Untagged", x, 0, typeof(Animator));
		GameObject pickup = Make("BombPickup", x, 0, typeof(Collider2D), typeof(Bomb), typeof(BombPickup));
		// Parenting makes the Animator object the pickup's transform.root, which the tests use to
		// check whether the whole crate was destroyed.
		pickup.transform.parent = crate.transform;
		pickup.GetComponent<Collider2D>().isTrigger = true;
		pickup.GetComponent<Bomb>().explosion = explosion;
		// Returns the child pickup, not the crate; callers reach the parachute through
		// transform.root.
		return pickup;
	}

	[Fact]
	public void ShootingNeedsTheNutsBonusAndFiresTheWayThePlayerFaces()
	{
		GameObject rocket = Prefab("Rocket", typeof(Rigidbody2D), typeof(Collider2D), typeof(Rocket));
		GameObject player = Make("Player", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(PlayerControl), typeof(PickUpNut));
		GameObject gun = Make("Untagged", 0, 0, typeof(Gun));
		gun.transform.parent = player.transform;
		gun.GetComponent<Gun>().rocket = rocket.GetComponent<Rigidbody2D>();
		// One frame before the first press lets the components start. The press after it must
		// spawn nothing, because no nut has been collected yet.
		Frames(1);
		Press("Fire1");
		Assert.Empty(Clones(rocket));

		// A nut trigger overlapping the player at the origin is taken within one frame, and taking
		// it is what allows firing.
		GameObject nut = Make("nut", 0, 0, typeof(Collider2D));
		nut.GetComponent<Collider2D>().isTrigger = true;
		Frames(1);
		Assert.DoesNotContain(nut, Engine.objects);
		Press("Fire1");
		Assert.Equal(20, Assert.Single(Clones(rocket)).GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal("Shoot", player.GetComponent<Animator>().trigger);

		// Holding left for one frame flips the player by making localScale.x negative. The next
		// rocket then moves at -20 and is turned 180 degrees about z.
		Input.axes["Horizontal"] = -1;
		Frames(1);
		Assert.True(player.transform.localScale.x < 0);
		Press("Fire1");
		// The rocket fired to the right is still alive, so Single picks out the new one by its
		// speed.
		GameObject left = Clones(rocket).Single(r => r.GetComponent<Rigidbody2D>().velocity.x == -20);
		Assert.Equal(180, left.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void RocketHurtsEnemiesSetsOffBombsPassesThePlayerAndLivesTwoSeconds()
	{
		GameObject explosion = Prefab("Explosion");
		GameObject rocket = Prefab("Rocket", typeof(Collider2D), typeof(Rocket));
		rocket.GetComponent<Rocket>().explosion = explosion;
		rocket.GetComponent<Collider2D>().isTrigger = true;
		Enemy enemy = Make("Enemy", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(Enemy)).GetComponent<Enemy>();
		GameObject pickup = Crate(50, explosion);
		Make("Player", 100, 0, typeof(Collider2D));
		// One rocket on each target: at 0 it hits the enemy, at 50 the bomb pickup, and at 100 it
		// overlaps the player, which it must pass and survive.
		GameObject[] rockets = { At(rocket, 0), At(rocket, 50), At(rocket, 100) };
		Frames(2);
		Assert.Equal(1, enemy.HP);
		// Two explosions, one from the enemy hit and one from the bomb; the player causes none.
		Assert.Equal(2, Clones(explosion).Length);
		Assert.DoesNotContain(pickup.transform.root.gameObject, Engine.objects);
		Assert.Equal(new[] { rockets[2] }, Clones(rocket));
		// Seconds(2) is 100 frames, and the surviving rocket's life ends within them.
		Seconds(2);
		Assert.Empty(Clones(rocket));
	}

	[Fact]
	public void BombsArePickedUpLandLaidAndExplode()
	{
		GameObject explosion = Prefab("Explosion");
		GameObject bomb = Prefab("Bomb");
		GameObject player = Make("Player", 0, 0, typeof(Collider2D), typeof(LayBombs));
		LayBombs lay = player.GetComponent<LayBombs>();
		lay.bomb = bomb;
		GameObject taken = Crate(0, explosion);
		GameObject landing = Crate(30, explosion);
		Animator parachute = landing.transform.root.GetComponent<Animator>();
		Tile(30);
		// The crate at 0 overlaps the player and is taken. The one at 30 touches the ground tile
		// and lands instead: its Animator gets "Land" and the pickup is unparented.
		Frames(2);
		Assert.Equal(1, lay.bombCount);
		Assert.DoesNotContain(taken.transform.root.gameObject, Engine.objects);
		Assert.Equal("Land", parachute.trigger);
		Assert.Null(landing.transform.parent);
		// Lifting the pickup off the tile for a frame and setting it back makes a fresh ground
		// contact. Afterwards it must hold exactly one Rigidbody2D, so repeated landings may not
		// stack them.
		landing.transform.position = new Vector3(30, 5, 0);
		Frames(1);
		landing.transform.position = new Vector3(30, 0, 0);
		Frames(1);
		Assert.Single(landing.GetComponentsInChildren<Rigidbody2D>());

		// Two presses with one bomb in stock: the first lays a bomb and drops bombCount to 0, and
		// the second lays nothing.
		Press("Fire2");
		Press("Fire2");
		Assert.Single(Clones(bomb));
		Assert.Equal(0, lay.bombCount);

		// Enemies 5 and 60 units from the bomb at 30. The near one, set to 1 HP, is killed by the
		// blast; the far one keeps its 2 HP.
		Enemy near = Make("Enemy", 35, 0, typeof(Rigidbody2D), typeof(Enemy)).GetComponent<Enemy>();
		Enemy far = Make("Enemy", 90, 0, typeof(Rigidbody2D), typeof(Enemy)).GetComponent<Enemy>();
		near.HP = 1;
		landing.GetComponent<Bomb>().Explode();
		Frames(1);
		Assert.DoesNotContain(near.gameObject, Engine.objects);
		Assert.Equal(2, far.HP);
	}

	[Fact]
	public void EnemiesAndNutsSpawnOnTimeAndEnemiesJump()
	{
		GameObject enemy = Prefab("Enemy", typeof(Rigidbody2D), typeof(Collider2D), typeof(Enemy));
		GameObject nut = Prefab("nut");
		Spawner spawner = Make("Untagged", 0, 0, typeof(Spawner)).GetComponent<Spawner>();
		spawner.enemies = new[] { enemy };
		spawner.spawnDelay = 1;
		spawner.spawnTime = 2;
		Make("Untagged", 0, 0, typeof(ParticleSystem)).transform.parent = spawner.transform;
		SpawnerNut nuts = Make("Untagged", 0, 0, typeof(SpawnerNut)).GetComponent<SpawnerNut>();
		nuts.nut = nut;
		nuts.spawnPoints = new[] { Make("Untagged", 7, 0).transform };
		Make("Untagged", -50, 0, typeof(Collider2D), typeof(Jumper)).GetComponent<Collider2D>().isTrigger = true;
		Enemy jumper = At(enemy, -50).GetComponent<Enemy>();
		// 45 frames, 0.9 s, is still before the one-second spawnDelay, so the only enemy is the
		// one placed on the Jumper trigger. By now it has been pushed up at 5.
		Seconds(0.9f);
		Assert.Equal(5, jumper.rigidbody2D.velocity.y);
		Assert.Single(Clones(enemy));
		// 55 frames in all, 1.1 s, is past spawnDelay. The first spawn has happened, and the child
		// particle system is playing.
		Seconds(0.2f);
		Assert.Equal(2, Clones(enemy).Length);
		Assert.True(spawner.GetComponentsInChildren<ParticleSystem>()[0].isPlaying);
		// At 3.1 s the next spawn, spawnTime 2 after the first, has added a third enemy.
		Seconds(2);
		Assert.Equal(3, Clones(enemy).Length);

		// Nut timing: none exists at 19.9 s, one stands at its only spawn point x 7 at 20.2 s, and
		// there are two by 60.2 s.
		Seconds(16.8f);
		Assert.Empty(Clones(nut));
		Seconds(0.3f);
		Assert.Equal(7, Assert.Single(Clones(nut)).transform.position.x);
		Seconds(40);
		Assert.Equal(2, Clones(nut).Length);
		nuts.spawnPoints = new[] { nuts.spawnPoints[0], Make("Untagged", 9, 0).transform };
		// No frame runs before the check, so the thirty direct starts of Spawn must between them
		// place a nut at the new point, x 9.
		for (int i = 0; i < 30; i++)
			nuts.StartCoroutine("Spawn");
		Assert.Contains(Clones(nut), n => n.transform.position.x == 9);
	}

	[Fact]
	public void KillZoneEndsThePlayerAndReloadsTheSceneAndDestroysTheRest()
	{
		int builds = 0;
		GameObject splash = null, camera = null, health = null;
		// The build action runs on every load of scene 0. So builds counts loads, and the captured
		// references point at the latest build.
		Scene("Level", () => {
			builds++;
			splash = Prefab("Splash");
			camera = Make("MainCamera", 0, 0, typeof(FollowPlayer));
			health = Make("HealthBar", 0, 0);
			Make("Player", 0, 0, typeof(Collider2D));
			Make("Enemy", 0, 0, typeof(Collider2D));
			GameObject remover = Make("Untagged", 0, 0, typeof(Collider2D), typeof(Remover));
			remover.GetComponent<Collider2D>().isTrigger = true;
			remover.GetComponent<Remover>().splash = splash;
		});
		Application.LoadLevel(0);
		Frames(2);
		Assert.False(camera.GetComponent<FollowPlayer>().enabled);
		Assert.False(health.activeSelf);
		// One splash for each object that entered the remover's trigger: the player and the enemy.
		Assert.Equal(2, Clones(splash).Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Player").Concat(GameObject.FindGameObjectsWithTag("Enemy")));
		// 105 frames later the level has been loaded again, which runs the build action a second
		// time.
		Seconds(2.1f);
		Assert.Equal(2, builds);
	}

	[Fact]
	public void CameraFollowsPauseTogglesAndScreenHelpersApply()
	{
		GameObject player = Make("Player", 3, 4);
		FollowPlayer follow = Make("MainCamera", 0, 0, typeof(Camera), typeof(FollowPlayer)).GetComponent<FollowPlayer>();
		follow.offset = new Vector3(0, 0, -10);
		Make("Untagged", 0, 0, typeof(Pauser));
		SpriteRenderer background = Make("Untagged", 0, 0, typeof(SpriteRenderer), typeof(ScreenTool)).GetComponent<SpriteRenderer>();
		// The sprite is 2 units square (100 pixels at 50 per unit). The expected scale is 5 on y,
		// and x is y times 800/480.
		background.sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 50);
		GameObject score = Make("Untagged", 1, 2, typeof(GUIText));
		score.guiText.text = "12";
		ScoreShadow shadow = Make("Untagged", 0, 0, typeof(GUIText), typeof(ScoreShadow)).GetComponent<ScoreShadow>();
		// The shadow is expected to copy the score's text and sit at z -1.
		shadow.guiCopy = score;
		SetParticleSortingLayer particles = Make("Untagged", 0, 0, typeof(ParticleSystem), typeof(Renderer), typeof(SetParticleSortingLayer)).GetComponent<SetParticleSortingLayer>();
		particles.sortingLayerName = "Foreground";
		Frames(1);
		Assert.Equal(new Vector3(3, 4, -10), follow.transform.position);
		Assert.Equal(5 * 800 / 480f, background.transform.localScale.x, 4);
		Assert.Equal(5, background.transform.localScale.y);
		Assert.Equal("12", shadow.guiText.text);
		Assert.Equal(-1, shadow.transform.position.z);
		Assert.Equal("Foreground", particles.renderer.sortingLayerName);
		// P switches Time.timeScale between 0 and 1, one frame per press.
		Press("P");
		Assert.Equal(0, Time.timeScale);
		Press("P");
		Assert.Equal(1, Time.timeScale);
	}
}
