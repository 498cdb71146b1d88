/*
 * Tests the camera switcher, follow camera, wheel model alignment, end-of-race checks and small
 * effect and sound scripts. Each test steps time through Host and compares transforms, enabled
 * flags, played clips and loaded scenes.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ViewTests
{
	public ViewTests() => Host.Reset();

	[Fact]
	public void SwitchCameraTurnsOnTheCameraOfTheKeyAndTheOthersOff()
	{
		Camera[] cams = Enumerable.Range(1, 3).Select(i => new GameObject("cam" + i).AddComponent<Camera>()).ToArray();
		SwitchCamera switcher = new GameObject("Switch").AddComponent<SwitchCamera>();
		switcher.cam1 = cams[0];
		switcher.cam2 = cams[1];
		switcher.cam3 = cams[2];
		cams[1].enabled = true;
		Host.Frame();
		Assert.Equal("100", string.Concat(cams.Select(c => c.enabled ? 1 : 0)));
		// V turns on camera 2, B camera 3 and C camera 1, and each turns the others off. Repeating
		// a key changes nothing, and C, B and V pressed together leave camera 2 on.
		var steps = new (KeyCode[] keys, string on)[]
		{
			(new[] { KeyCode.V }, "010"), (new[] { KeyCode.V }, "010"), (new[] { KeyCode.B }, "001"),
			(new[] { KeyCode.B }, "001"), (new[] { KeyCode.C }, "100"), (new[] { KeyCode.C }, "100"),
			(new[] { KeyCode.B }, "001"), (new[] { KeyCode.V }, "010"), (new[] { KeyCode.C }, "100"),
			(new[] { KeyCode.V }, "010"), (new[] { KeyCode.B }, "001"), (new[] { KeyCode.C, KeyCode.B, KeyCode.V }, "010"),
		};
		foreach ((KeyCode[] keys, string on) in steps)
		{
			foreach (KeyCode key in keys) Host.Press(key);
			Host.Frame();
			Assert.Equal(on, string.Concat(cams.Select(c => c.enabled ? 1 : 0)));
		}
	}

	[Fact]
	public void SmoothFollowClosesOnItsPlaceBehindAndAboveThePlayerAndStaysOnceItIsGone()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<SmoothFollow>();
		Host.Frame();
		// A 0.06 share of the 90 degree yaw and a 0.04 share of the 5 unit height in one frame.
		float yaw = 5.4f * (float)Math.PI / 180;
		// With the 10 unit distance, that puts the camera near (-0.94, 0.2, -9.96), already
		// looking at the player.
		Scene.Near(new Vector3(-10 * (float)Math.Sin(yaw), 0.2f, -10 * (float)Math.Cos(yaw)), camera.transform.position);
		Scene.Near((player.transform.position - camera.transform.position).normalized, camera.transform.forward);
		Host.Run(5);
		// Once settled, the camera sits 10 units behind a player facing +x and 5 above, looking
		// down along (1, -0.5, 0).
		Scene.Near(new Vector3(-10, 5, 0), camera.transform.position);
		Scene.Near(new Vector3(1, -0.5f, 0).normalized, camera.transform.forward);

		Object.Destroy(player);
		Host.Frame();
		// Once the player is destroyed the camera stops following, so moving the old transform
		// leaves the camera where it was.
		player.transform.position = new Vector3(50, 0, 0);
		Host.Run(1);
		Scene.Near(new Vector3(-10, 5, 0), camera.transform.position);
	}

	[Fact]
	public void WheelModelSitsOnTheGroundOrHangsAtFullSuspensionAndTurnsWithItsCollider()
	{
		// The ground sphere's top is at y 0, so a wheel 0.6 up with radius 0.4 and 0.3 of
		// suspension reaches it.
		Scene.Body("Ground", new Vector3(0, -100, 0), "Ground").GetComponent<Collider>().radius = 100;
		WheelCollider wheel = new GameObject("WheelCollider").AddComponent<WheelCollider>();
		wheel.transform.position = new Vector3(0, 0.6f, 0);
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.3f;
		wheel.steerAngle = 20;
		wheel.rpm = 100;
		var model = new GameObject("Wheel");
		WheelAlignScript align = model.AddComponent<WheelAlignScript>();
		align.CorrespondingCollider = wheel;
		align.SlipPrefab = Host.Prefab("Skid");
		Host.Frame();
		// The model rests one radius above the hit point, at 0 + 0.4, and yaws with the 20 degree
		// steer angle.
		Scene.Near(new Vector3(0, 0.4f, 0), model.transform.position);
		Scene.Near(new Vector3(0, 20, 0), model.transform.eulerAngles);
		// 100 rpm is 600 degrees a second, and 12 per frame matches a 0.02 second step. The pitch
		// takes this value one frame later, first 0 and then 12.
		Assert.Equal(12, align.RotationValue, 0.001f);
		wheel.transform.position = new Vector3(0, 5, 0);
		Host.Frame();
		// At y 5 no ground is within reach, so the model hangs a full suspension length down, at 5
		// - 0.3 = 4.7.
		Scene.Near(new Vector3(0, 4.7f, 0), model.transform.position);
		Scene.Near(new Vector3(12, 20, 0), model.transform.eulerAngles);
		Assert.DoesNotContain(Host.objects, o => o.name == "Skid(Clone)");
	}

	/// <summary>
	/// Sets the end script's fields by name through dynamic so that any of the end types fits.
	/// </summary>
	static (Rigidbody body, GUIText text, GameObject camera, AudioClip sound) Car(Type endCondition)
	{
		var camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 10, -10);
		GUIText text = Scene.Text();
		var car = new GameObject("Car");
		car.AddComponent<AudioSource>();
		dynamic end = car.AddComponent(endCondition);
		end.minAllowedVelocity = 1f;
		end.maxAllowedTime = 2f;
		end.gameOverText = text.gameObject;
		end.soundEnd = new AudioClip();
		return (car.AddComponent<Rigidbody>(), text, camera, end.soundEnd);
	}

	[Theory]
	[InlineData(typeof(ENDCONDITIONAREA2), "getout")]
	[InlineData(typeof(ENDCONDITIONAREA3new), "YOURARSE")]
	[InlineData(typeof(EndingConditionNewArea1), "BUSTED")]
	public void ACarTooSlowForTooLongIsBustedAndTheCameraZoomsInBeforeTheSceneLoads(Type endCondition, string scene)
	{
		(Rigidbody body, GUIText text, GameObject camera, AudioClip sound) = Car(endCondition);
		Host.Frame();
		Assert.False(text.enabled);
		// Standing still through the first 7.5 seconds does not end the race.
		Host.Run(7.5f);
		body.velocity = new Vector3(0, 0, 5);
		Host.Frame();
		// After a frame at speed 5 the car slows to 0.5, below the 1 minimum, and 1.9 seconds of
		// that is still under the 2 second limit.
		body.velocity = new Vector3(0, 0, 0.5f);
		Host.Run(1.9f);
		Assert.False(text.enabled);
		Assert.Empty(Host.played);

		// At 2.1 seconds the game-over text shows and the end sound plays. The camera turns to the
		// car and narrows its view below 60 degrees.
		Host.Run(0.2f);
		Assert.True(text.enabled);
		Assert.Contains(sound, Host.played);
		Scene.Near((body.transform.position - camera.transform.position).normalized, camera.transform.forward);
		Assert.InRange(camera.GetComponent<Camera>().fieldOfView, 20, 59.9f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(3);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(new[] { sound }, Host.played);

		Host.Reset();
		(body, text, _, _) = Car(endCondition);
		// Driving at exactly the 1 minimum is not too slow, so 20 seconds pass with no ending.
		body.velocity = new Vector3(0, 0, 1);
		Host.Run(20);
		Assert.False(text.enabled);
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void StartOnlyEndScriptsHideTheGameOverTextAtStart()
	{
		// Each of these types hides its game-over text on the first frame.
		foreach (Type type in new[] { typeof(ENDCONDITIONAREA3), typeof(ENDCONDITIONAREA3new22nd), typeof(EndingCondition),
			typeof(EndingConditionJOHNS22nd), typeof(JOHNSSSCRIPT), typeof(endscriptORIG) })
		{
			GUIText text = Scene.Text();
			dynamic end = new GameObject("Car").AddComponent(type);
			end.gameOverText = text.gameObject;
			Host.Frame();
			Assert.False(text.enabled);
		}
	}

	[Fact]
	public void LightsAndRidesSpinAboutTheirOwnAxesAndTheFadeStopsWhenItsTimeIsUp()
	{
		var light = new GameObject("Light");
		light.transform.eulerAngles = new Vector3(30, 0, 0);
		light.AddComponent<Spinninglight>();
		var ride = new GameObject("Ride");
		ride.transform.eulerAngles = new Vector3(0, 30, 0);
		ride.AddComponent<spinningride1>();
		var fade = new GameObject("Fade");
		Renderer renderer = fade.AddComponent<Renderer>();
		renderer.material.color = new Color(1, 1, 1, 0.3f);
		fade.AddComponent<fadesscript>().timer = 2;
		Host.Run(1);
		// After one second the light has turned 60 degrees about its own up axis, which stays put.
		// The ride has turned 60 degrees about its own x axis.
		Scene.Near(Quaternion.Euler(30, 0, 0) * Quaternion.Euler(0, 60, 0) * Vector3.forward, light.transform.forward);
		Scene.Near(Quaternion.Euler(30, 0, 0) * Vector3.up, light.transform.up);
		Scene.Near(Quaternion.Euler(0, 30, 0) * Quaternion.Euler(60, 0, 0) * Vector3.up, ride.transform.up);
		Assert.Equal(0.9f, renderer.material.color.a, 0.005f);
		Host.Run(2);
		float faded = renderer.material.color.a;
		Assert.Equal(0.8f, faded, 0.005f);
		Host.Run(1);
		// The 2 second fade timer has run out, so the alpha reached after three seconds holds
		// through the next second.
		Assert.Equal(faded, renderer.material.color.a);
	}

	[Fact]
	public void YeahhaPlaysForThePlayerOnlyAndTheEndSoundPlaysWhenItsObjectIsLoaded()
	{
		GameObject zone = Scene.Body("Zone", trigger: true);
		playYeahha yeahha = zone.AddComponent<playYeahha>();
		yeahha.Sound = zone.AddComponent<AudioSource>();
		yeahha.Sound.clip = new AudioClip();
		Scene.Touch(Scene.Body("AI car", new Vector3(0, 0, 5), "AI"), zone);
		Assert.Empty(Host.played);
		Scene.Touch(Scene.Body("Player", new Vector3(0, 0, 5), "Player"), zone);
		Assert.Equal(new[] { yeahha.Sound.clip }, Host.played);

		Host.played.Clear();
		var end = new GameObject("End");
		AudioSource source = end.AddComponent<AudioSource>();
		playendsound endSound = end.AddComponent<playendsound>();
		endSound.Sound = new AudioClip();
		Host.Frame();
		// On its first frame, the end sound script puts its clip into the object's AudioSource and
		// plays it.
		Assert.Same(endSound.Sound, source.clip);
		Assert.Equal(new[] { endSound.Sound }, Host.played);
	}
}
