// The start: plays the engine's part for one pac-dot level (area 2) through the engine stand-in. It
// builds in code what that level's scene holds, moves the player onto each dot and then onto the exit,
// as the physics would, runs the frames, and prints what changes.
using System;
using StandIn;
using UnityEngine;

Host.Reset();
var player = new GameObject("Player") { tag = "Player" };
player.transform.position = new Vector3(0, 0, -10);
player.AddComponent<Collider>();
GUIText counter = new GameObject("Pac Dots Counter").AddComponent<GUIText>();
var exit = new GameObject("Exit");
exit.transform.position = new Vector3(0, 0, 60);
exit.AddComponent<Collider>().isTrigger = true;
exit.AddComponent<Level2unlocker>();
exit.active = false;
var area = player.AddComponent<PacdotsArea2>();
area.coinCounterText = counter;
area.level2Collider = exit;
var dots = new GameObject[22];
for (int i = 0; i < dots.Length; i++)
{
	dots[i] = new GameObject("PacDot") { tag = "PacDot" };
	dots[i].transform.position = new Vector3(0, 0, 2 * i);
	dots[i].AddComponent<Collider>().isTrigger = true;
	dots[i].AddComponent<CountdownDots>();
}

string shown = null;
bool open = false;
void Frame()
{
	Host.Frame();
	if (counter.text != shown) Console.WriteLine("counter: " + (shown = counter.text));
	if (exit.active && !open) Console.WriteLine("the exit is open");
	open = exit.active;
}

Frame();
foreach (GameObject dot in dots)
{
	player.transform.position = dot.transform.position;
	Frame();
}
player.transform.position = exit.transform.position;
Frame();
Console.WriteLine("saved: SavedLevel2 = " + PlayerPrefs.GetInt("SavedLevel2"));
Host.Run(0.2f);
Console.WriteLine("level loaded: " + Application.loadedLevelName);
