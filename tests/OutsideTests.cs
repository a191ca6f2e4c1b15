/*
 * Tests scripts outside the menu flow: the garage car in level 0, and scripts built by hand on new
 * GameObjects after Game.Load(0). Two of the tests first clear Engine.objects so that only their
 * own objects take part. Input is faked through Input.mousePosition and Input.mouseDown. Quitting
 * shows as Engine.running turning false, which tests set back to true before going on.
 */
using System;
using UnityEngine;
using Xunit;

// The garage car, and the scripts that no level uses, on objects of their own.
public class OutsideTests
{
	[Fact]
	public void MenuCarRotateTurnsTheGarageCar()
	{
		Game.Load(0);
		GameObject car = Game.Object("Car");
		float before = car.transform.eulerAngles.y;
		Game.Run("frames 50");
		// Fifty frames turn the car 15 degrees, within 0.1.
		Assert.Equal(before + 15, car.transform.eulerAngles.y, 0.1f);
	}

	[Fact]
	public void SourceCameraGoesToTheGarageLoadsTheDriveAndQuitsAtHome()
	{
		Game.Load(0);
		Engine.objects.Clear();
		global::Camera menu = (global::Camera)new GameObject("Camera").AddComponent(typeof(global::Camera));
		menu.CamPos_Home = new GameObject("CamPos_Home");
		menu.CamPos_Carage = new GameObject("CamPos_Carage");
		menu.CamPos_Carage.transform.position = new Vector3(10, 0, 0);
		// A press three quarters across the screen moves the camera to the garage point at x 10.
		// Escape there goes home without quitting, and a second escape quits. A press at the far
		// left then loads level 1.
		Input.mousePosition = new Vector3(Screen.width * 3 / 4, 0, 0);
		Input.mouseDown = true;
		Game.Run("frames 150");
		Assert.InRange(menu.transform.position.x, 9, 11);
		Game.Run("key escape");
		Assert.True(Engine.running);
		Game.Run("key escape");
		Assert.False(Engine.running);
		Engine.running = true;
		Input.mousePosition = new Vector3(1, 0, 0);
		Input.mouseDown = true;
		Game.Run("frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EnemyTurnsFollowsFiresHopsAndExplodesWhenJumpedOn()
	{
		Game.Load(0);
		Engine.objects.Clear();
		// The enemy starts at the origin above a wide ground, with the player off to one side.
		GameObject player = new GameObject("Player") { tag = "Player" }, ground = new GameObject("Ground"), body = new GameObject("Enemy");
		player.AddComponent(typeof(Collider));
		player.transform.position = new Vector3(5, 0, 10);
		ground.AddComponent(typeof(Collider));
		ground.collider.size = new Vector3(100, 1, 100);
		ground.transform.position = new Vector3(0, -1, 0);
		foreach (Type part in new[] { typeof(Collider), typeof(Rigidbody), typeof(AudioSource), typeof(Enemy) })
			body.AddComponent(part);
		Enemy enemy = body.GetComponent<Enemy>();
		enemy.Player = player;
		enemy.Fire = (ParticleSystem)new GameObject("Fire").AddComponent(typeof(ParticleSystem));
		enemy.ExplosionParticle = new GameObject("Explosion");
		// The explosion object is dropped from Engine.objects so the check after the stomp finds
		// only its clone.
		Engine.objects.Remove(enemy.ExplosionParticle);
		float distance = Vector3.Distance(body.transform.position, player.transform.position), highest = 0;
		for (int i = 0; i < 60; i++)
		{
			Game.Run("frames 1");
			highest = Math.Max(highest, body.transform.position.y);
		}
		// After 60 frames the enemy faces the player on the ground plane and is more than a unit
		// closer. It also fires with sound and has hopped above 0.1.
		Vector3 way = (player.transform.position - body.transform.position).normalized, forward = body.transform.forward;
		Assert.True(way.x * forward.x + way.z * forward.z > 0.9f);
		Assert.True(Vector3.Distance(body.transform.position, player.transform.position) < distance - 1);
		Assert.True(enemy.Fire.enableEmission && body.audio.isPlaying);
		Assert.True(highest > 0.1f);
		// A player with a Rigidbody placed two units above counts as a jump on the enemy: the
		// enemy goes, an explosion clone appears, and the player bounces up.
		player.AddComponent(typeof(Rigidbody));
		player.transform.position = body.transform.position + new Vector3(0, 2, 0);
		Game.Run("frames 1");
		Assert.DoesNotContain(body, Engine.objects);
		Assert.Contains(Engine.objects, o => o.name == "Explosion(Clone)");
		Assert.True(player.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void SafeValuesReadBackAndAChangedOneQuits()
	{
		Game.Load(0);
		// SafeFloat saves through SaveInt, so 56.75 reads back as 56. Raising the stored int, or
		// overwriting it with a float, stops the engine on the next load.
		new SafeInt(1234).SaveInt("SafeTestInt");
		new SafeFloat(56.75f).SaveInt("SafeTestFloat");
		Assert.Equal(1234, new SafeInt(0).LoadInt("SafeTestInt", 0));
		Assert.Equal(56, new SafeFloat(0).LoadInt("SafeTestFloat", 0));
		Assert.True(Engine.running);
		PlayerPrefs.SetInt("SafeTestInt", PlayerPrefs.GetInt("SafeTestInt", 0) + 1);
		new SafeInt(0).LoadInt("SafeTestInt", 0);
		Assert.False(Engine.running);
		Engine.running = true;
		PlayerPrefs.SetFloat("SafeTestFloat", 1);
		new SafeFloat(0).LoadInt("SafeTestFloat", 0);
		Assert.False(Engine.running);
	}

	[Fact]
	public void RateThisOpensTheStoreLinks()
	{
		Game.Load(0);
		((RateThis)new GameObject("Rate").AddComponent(typeof(RateThis))).Tmp();
		// Tmp prints three store links, the last ending in a newline.
		Assert.True(Game.Said("OpenURL market://details?q=pname:com.mycompany.myapp/"));
		Assert.True(Game.Said("OpenURL market://search?q=some+search+query"));
		Assert.True(Game.Said("OpenURL market://search?q=pname:com.mycompany.myapp\n"));
	}
}
