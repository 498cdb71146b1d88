/*
 * Covers the start countdowns, the player and AI car scripts, the waypoint chain and the attack
 * area. Cars are built from one-wheel arrays, and the countdown helper sets its fields by name
 * through dynamic so that either countdown type fits.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class RaceTests
{
	public RaceTests() => Host.Reset();

	static GUIText Countdown(int countMax, bool forAI)
	{
		GUIText text = Scene.Text();
		dynamic counter = new GameObject("Countdown").AddComponent(forAI ? typeof(countdownStartAI) : typeof(countdownStart));
		counter.guiCountDown = text;
		counter.countMax = countMax;
		return text;
	}

	static WheelCollider Wheel() => new GameObject("Wheel").AddComponent<WheelCollider>();

	static PlayerCar_Script PlayerCar()
	{
		PlayerCar_Script car = new GameObject("Playercar Area 3").AddComponent<PlayerCar_Script>();
		car.drivenWheels = new[] { Wheel() };
		car.frontWheels = new[] { Wheel() };
		return car;
	}

	// Two waypoints, A (the start, leading to B) and B (not connected), set up before they wake.
	static (WayPoint a, WayPoint b) Track()
	{
		GameObject a = new GameObject("A") { active = false }, b = new GameObject("B") { active = false };
		a.transform.position = new Vector3(10, 0, 10);
		b.transform.position = new Vector3(-20, 0, 20);
		WayPoint wa = a.AddComponent<WayPoint>(), wb = b.AddComponent<WayPoint>();
		wa.isStart = true;
		wa.next = wb;
		a.active = b.active = true;
		return (wa, wb);
	}

	[Fact]
	public void CountdownShowsEachSecondAndKeepsThePlayersCarOffUntilItEnds()
	{
		PlayerCar_Script car = PlayerCar();
		GUIText text = Countdown(3, false);
		Host.Frame();
		// Each number stays for a full second: it is still shown at 0.96 and replaced at 1.0.
		foreach (string shown in new[] { "3", "2", "1" })
		{
			Assert.Equal(shown, text.text);
			Host.Run(0.96f);
			Assert.Equal(shown, text.text);
			Assert.True(text.enabled);
			Assert.False(car.enabled);
			Host.Run(0.04f);
		}
		Assert.False(text.enabled);
		Assert.True(car.enabled);

		Host.Reset();
		car = PlayerCar();
		// A count of 0 releases the car and hides the text on the first frame.
		text = Countdown(0, false);
		Host.Frame();
		Assert.True(car.enabled);
		Assert.False(text.enabled);
	}

	[Fact]
	public void PlayersCarTakesTorqueAndSteeringFromTheInputOnlyAfterTheCountdown()
	{
		PlayerCar_Script car = PlayerCar();
		WheelCollider rear = car.drivenWheels[0], front = car.frontWheels[0];
		Countdown(1, false);
		Host.axes["Vertical"] = 1;
		Host.axes["Horizontal"] = -0.5f;
		// Until the count of 1 ends, the wheels get neither torque nor steering, even with the
		// input held.
		Host.Run(0.98f);
		Assert.Equal(0, rear.motorTorque);
		Assert.Equal(0, front.steerAngle);
		Host.Run(0.04f);
		// After the count, torque is the car's torque times the vertical axis, and steering is
		// maxSteerAngle times the horizontal axis, so -0.5 gives half the angle, negative.
		Assert.Equal(car.torque, rear.motorTorque);
		Assert.Equal(-car.maxSteerAngle / 2, front.steerAngle);
		Host.axes["Vertical"] = -1;
		Host.Frame();
		Assert.Equal(-car.torque, rear.motorTorque);
	}

	[Fact]
	public void AiCountdownHoldsEveryAiCarThroughTheCountThenCountsAgain()
	{
		Track();
		AICar_Script[] cars = Enumerable.Range(0, 2).Select(i => new GameObject("AI car") { tag = "AI" }.AddComponent<AICar_Script>()).ToArray();
		foreach (AICar_Script car in cars) car.frontWheels = car.drivenWheels = new[] { Wheel() };
		GUIText text = Countdown(2, true);
		Host.Frame();
		Assert.Equal("2", text.text);
		Host.Run(1.96f);
		Assert.Equal("1", text.text);
		Assert.All(cars, c => Assert.False(c.enabled));
		Assert.All(cars, c => Assert.Equal(0, c.drivenWheels[0].motorTorque));
		Host.Run(0.04f);
		// At 2 seconds the cars are released and the text is hidden, yet the text resets to "2"
		// and keeps counting down while hidden.
		Assert.All(cars, c => Assert.True(c.enabled));
		Assert.False(text.enabled);
		Assert.Equal("2", text.text);
		Host.Run(1);
		Assert.Equal("1", text.text);
		Host.Run(1);
		Assert.False(text.enabled);
		Assert.All(cars, c => Assert.Equal(c.torque, c.drivenWheels[0].motorTorque));
	}

	[Fact]
	public void AiCarSteersTowardItsWaypointAndMovesOnWithinSixUnits()
	{
		(WayPoint a, WayPoint b) = Track();
		var car = new GameObject("AI car") { tag = "AI" };
		AICar_Script ai = car.AddComponent<AICar_Script>();
		WheelCollider front = Wheel();
		ai.frontWheels = new[] { front };
		ai.drivenWheels = new[] { Wheel() };
		ai.maxSteerAngle = 60;
		Host.Frame();
		// The waypoint with isStart becomes the shared start, and the one with no next logs its
		// warning once.
		Assert.Same(a, WayPoint.start);
		Assert.Single(Host.logs, "This waypoint is not connected,you need to set the next waypoint!");
		// From the origin facing +z, A at (10, 0, 10) lies 45 degrees to the right, within the 60
		// degree limit.
		Assert.Equal(45, front.steerAngle, 3);
		Assert.Equal(ai.torque, ai.drivenWheels[0].motorTorque);
		car.transform.position = new Vector3(9, 0, 9);
		Host.Frame();
		// At (9, 0, 9) the car is about 1.4 from A, inside six units, so it heads for B. From
		// there B is at (-29, 0, 11), about 69 degrees left, which is clamped to -60.
		Assert.Equal(-60, front.steerAngle);
		car.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		// From the origin, B at (-20, 0, 20) is 45 degrees left.
		Assert.Equal(-45, front.steerAngle, 3);

		a.OnDrawGizmos();
		b.OnDrawGizmos();
		// Each waypoint draws a translucent red 5 unit cube, and only a connected one adds a green
		// line to its next.
		Assert.Equal(new[]
		{
			("Cube", new Color(1, 0, 0, 0.3f), a.transform.position, new Vector3(5, 5, 5)),
			("Line", Color.green, a.transform.position, b.transform.position),
			("Cube", new Color(1, 0, 0, 0.3f), b.transform.position, new Vector3(5, 5, 5)),
		}, Host.gizmos);
	}

	[Fact]
	public void AnAiCarEnteringTheEnemyAttackAreaLoadsWellDoneAndThePlayerDoesNot()
	{
		GameObject area = Scene.Body("Area", trigger: true);
		area.AddComponent<EnemyAttackArea>();
		Scene.Touch(Scene.Body("Player", new Vector3(0, 0, 5), "Player"), area);
		Assert.Null(Application.loadedLevelName);
		Scene.Touch(Scene.Body("AI car", new Vector3(0, 0, 5), "AI"), area);
		Assert.Equal("welldone", Application.loadedLevelName);
	}
}
