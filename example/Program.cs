// The host's part, which Unity's player plays in the game: builds the scene in code out of the
// project's own classes, with the values the inspector would hold, then runs the stand-in's frames
// from typed commands. Textures, fonts and sound clips are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// The one optional argument is the dragon's DragonType: 1 cone, 2 fireball, 3 breath.
	public static void Main(string[] args)
	{
		// With no argument the dragon is built with DragonType 2; a first argument that is not an
		// integer makes int.Parse throw before any scene exists.
		Build(args.Length > 0 ? int.Parse(args[0]) : 2);
		string line;
		// Each line read is one command, run to completion before the next is read, so the frames
		// advance only as far as the commands ask; the loop ends at end of input.
		while((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	// wait S, mouse X Y, click X Y, press KEY, release KEY, show
	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = word.Length > 0 ? word[0] : "";
		float x = 0;
		float y = 0;
		KeyCode key;
		// x is parsed from the second word and y only when a third word exists, so "wait 1" leaves
		// y at 0 while "mouse 5" parses fine here and is then rejected by the word count check
		// below.
		bool numbers = word.Length > 1 && Number(word[1], out x) && (word.Length < 3 || Number(word[2], out y));
		if(verb == "show" && word.Length == 1)
		{
			Host.Show();
		}
		else if((verb == "press" || verb == "release") && word.Length == 2 && Enum.TryParse(word[1], true, out key))
		{
			if(verb == "press")
			{
				Input.Press(key);
			}
			else
			{
				Input.Release(key);
			}
		}
		else if(verb == "wait" && word.Length == 2 && numbers)
		{
			// Each frame is 0.02 seconds, so the wait is rounded to whole frames: "wait 1" runs 50
			// frames, "wait 0.011" runs 1 and "wait 0.009" or any negative wait runs none.
			for(int frame = (int)Math.Round(x / 0.02f); frame > 0; frame--)
			{
				Host.Frame(0.02f);
			}
		}
		else if((verb == "mouse" || verb == "click") && word.Length == 3 && numbers)
		{
			// The position is in pixels from the screen's bottom-left, and it is set before the
			// press so the click's frame already sees the new pointer.
			Input.mousePosition = new Vector3(x, y, 0);
			if(verb == "click")
			{
				// The button goes down and a frame runs, so GetMouseButtonDown and the click on
				// colliders fire in that frame; then it is released and a second frame lets
				// GetMouseButtonUp be seen.
				Input.Press(KeyCode.Mouse0);
				Host.Frame(0.02f);
				Input.Release(KeyCode.Mouse0);
				Host.Frame(0.02f);
			}
		}
		else
		{
			Debug.Log("not a command, or a bad number or key: " + line + " (wait S, mouse X Y, click X Y, press KEY, release KEY, show)");
		}
	}
	static bool Number(string text, out float value)
	{
		// The invariant culture makes "0.5" read the same on any machine, whatever its decimal
		// separator.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The scene as the scripts expect it joined; returns the menu.
	public static StartGUI Build(int dragonType)
	{
		// Clearing first lets Build run again on a fresh scene, with the clock, input and trigger
		// overlaps reset rather than stacked on a previous build.
		Host.Clear();
		Texture fire = new Texture { name = "fire" };
		Font font = new Font { name = "end_font" };

		GameObject rig = Make("CameraRig", null, 0, 0, 0);
		rig.AddComponent<CircleMove>();
		GameObject camera = Make("Main Camera", rig, 0, 0, -20);
		// Camera.mainCamera finds the camera by this tag, and a click's ray starts from it, so
		// without the tag clicking has no camera to cast from.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().fieldOfView = 60;

		GameObject music = Make("Music", null, 0, 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicSelector>().myMusic = new AudioClip[] { Clip("track1", 4), Clip("track2", 5), Clip("track3", 6) };

		// Prefabs: inactive, outside the scene's game.
		GameObject house = Building("house", 10, fire);
		GameObject tower = Building("tower", 20, fire);
		GameObject hut = Building("hut", 30, fire);
		GameObject fireball = Prefab("fireball");
		// Giving the fireball a Rigidbody is what lets MouseFly hold it by that component;
		// Instantiate of a component returns the matching component of the copy.
		fireball.AddComponent<Rigidbody>();
		Sphere(fireball, 0.25f, true);
		GameObject blast = Prefab("blast");
		blast.AddComponent<Rigidbody>();
		Sphere(blast, 0.5f, true);
		GameObject warning = Prefab("warning");

		GameObject battle = Make("BattleGUI", null, 0, 0, 0);
		// Both the battle GUI and Main start inactive, so none of their scripts wake, update or
		// draw until the menu turns them on.
		battle.active = false;
		LevelGUI level = battle.AddComponent<LevelGUI>();
		level.fire_texture = fire;
		level.back_dragon = Hud("back_dragon", battle);
		level.fire_meter = Hud("fire_meter", battle);
		level.heart_b = Hud("heart_b", battle);
		level.heart_r = Hud("heart_r", battle);
		GameObject score = Make("Scoreboard", battle, 0, 0, 0);
		score.tag = "Scoreboard";
		score.AddComponent<Scoreboard>().end_font = font;

		GameObject main = Make("Main", null, 0, 0, 0);
		main.active = false;
		MainController controller = main.AddComponent<MainController>();
		controller.TimeBetweenWaves = 10;
		controller.wave1 = new List<GameObject> { house, tower, hut };
		controller.wave2 = new List<GameObject> { house, tower };
		controller.wave3 = new List<GameObject> { tower, hut };
		controller.wave4 = new List<GameObject> { house, hut, tower };
		controller.wave5 = new List<GameObject> { hut, tower };
		controller.wave6 = new List<GameObject> { tower, hut, house };
		controller.wave7 = new List<GameObject> { hut, house, tower };
		BuildingSpawner spawner = main.AddComponent<BuildingSpawner>();
		spawner.Spawn_objects = new List<GameObject> { house, tower, hut };
		spawner.backScale = new Vector3(1, 1, 1);
		spawner.frontScale = new Vector3(2, 2, 2);
		BackSpawnSpot backSpawn = main.AddComponent<BackSpawnSpot>();
		backSpawn.Main = main;
		backSpawn.SpawnTime = 3;
		BuildingTransfer transfer = main.AddComponent<BuildingTransfer>();
		transfer.MainController = main;

		// With a negative Xrot a node goes from the back over the top to the face turned to the camera.
		controller.backSphere = Make("BackSphere", main, 0, 0, 30);
		controller.backSphere.AddComponent<SphereRotate>().Xrot = -20;
		spawner.lane1_B = Lane("lane1_B", controller.backSphere, -4, 10);
		spawner.lane2_B = Lane("lane2_B", controller.backSphere, 0, 10);
		spawner.lane3_B = Lane("lane3_B", controller.backSphere, 4, 10);
		controller.frontSphere = Make("FrontSphere", main, 0, 0, 0);
		controller.frontSphere.AddComponent<SphereRotate>().Xrot = -20;
		spawner.lane1_F = Lane("lane1_F", controller.frontSphere, -2, 5);
		spawner.lane2_F = Lane("lane2_F", controller.frontSphere, 0, 5);
		spawner.lane3_F = Lane("lane3_F", controller.frontSphere, 2, 5);

		// Trigger volumes, per lane: the back planet's top, its face turned to the camera, and the
		// front planet between its back and its top.
		string[] side = { "L", "M", "R" };
		GameObject[] tops = new GameObject[3];
		GameObject[] faces = new GameObject[3];
		GameObject[] landings = new GameObject[3];
		for(int lane = 0; lane < 3; lane++)
		{
			// For lane 0 this gives (-4, 10, 30), the back planet's top, since its centre is z 30
			// and its radius 10; faces sit at z 20, its side nearest the camera.
			tops[lane] = Volume<GetNode>(side[lane] + "spawner", main, 4 * lane - 4, 10, 30, 1).gameObject;
			GetBuildings face = Volume<GetBuildings>("GetTrigger" + side[lane], main, 4 * lane - 4, 0, 20, 1);
			face.MainController = main;
			faces[lane] = face.gameObject;
			// The landing point (x, 3.5, 3.5) lies about 4.95 from the front planet's centre, on
			// its radius-5 lanes halfway between the back (z 5) and the top (y 5).
			landings[lane] = Volume<GetNode>("SpawnTrigger_" + side[lane], main, 2 * lane - 2, 3.5f, 3.5f, 1).gameObject;
		}
		backSpawn.Lspawner = tops[0];
		backSpawn.Mspawner = tops[1];
		backSpawn.Rspawner = tops[2];
		backSpawn.spawners = new List<GameObject>(tops);
		transfer.GetTriggerL = faces[0];
		transfer.GetTriggerM = faces[1];
		transfer.GetTriggerR = faces[2];
		transfer.SpawnTrigger_L = landings[0];
		transfer.SpawnTrigger_M = landings[1];
		transfer.SpawnTrigger_R = landings[2];
		// KillHouses sits at the front planet's bottom (0, -5, 0); DestroyNodes sits at the back
		// planet's bottom (0, -10, 30) with the larger radius 5.
		Volume<KillHouses>("KillHouses", main, 0, -5, 0, 3);
		Volume<DestroyNodes>("DestroyNodes", main, 0, -10, 30, 5);

		// The cannons: warnings appear over the front planet's top, shots are fired under its bottom.
		Air_blast air = Volume<Air_blast>("AirBlast", main, 0, 5, 0, 4);
		air.Lane1 = Lane("cannon_lane1", controller.frontSphere, -3.5f, 5);
		air.Lane2 = Lane("cannon_lane2", controller.frontSphere, 3.5f, 5);
		air.warning_prefab = warning;
		air.spawnTime = 2;
		AirBlastTrigger shots = Volume<AirBlastTrigger>("AirBlastTrigger", main, 0, -5, 0, 4);
		shots.Cannon1 = Cannon("Cannon1", main, -3, blast);
		shots.Cannon2 = Cannon("Cannon2", main, 3, blast);

		// The dragon is a child of Main, so it stays inactive with the rest of the game until Main
		// is switched on.
		GameObject dragon = Make("Dragon", main, 0, 0, -6.8f);
		level.Dragon = dragon;
		dragon.AddComponent<Renderer>().material.mainTexture = new Texture { name = "dragon" };
		DragonUnit unit = dragon.AddComponent<DragonUnit>();
		unit.DragonType = dragonType;
		unit.Health = 10;
		unit.fireCone = Make("FireCone", dragon, 0, 0, -1);
		// The fire cone starts hidden; it is a child one unit behind the dragon on z, so it moves
		// with the dragon.
		unit.fireCone.active = false;
		unit.fireCone.AddComponent<Renderer>().material.mainTexture = fire;
		MouseFly fly = dragon.AddComponent<MouseFly>();
		fly.dragon = unit;
		fly.speed = 30;
		fly.zPOS = 12;
		fly.fireBall = fireball.GetComponent<Rigidbody>();
		fly.audio_source = dragon.AddComponent<AudioSource>();
		fly.sound_clip = Clip("roar", 1);
		// The dragon's own sphere is solid, not a trigger, so it only raises OnTriggerEnter
		// against the trigger volumes and shots.
		Sphere(dragon, 0.25f, false);

		GameObject menu = Make("Menu", null, 0, 0, 0);
		StartGUI start = menu.AddComponent<StartGUI>();
		start.end_font = font;
		start.title = menu.AddComponent<GUIText>();
		start.title.text = "Dragon";
		start.BattleGUI = battle;
		start.Main = main;
		// Only the menu is active after Build, and its StartGUI holds the battle GUI and Main so
		// it can turn them on.
		return start;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		// The new object joins the scene at once, so every object made here, prefabs included, is
		// in the host's list.
		GameObject made = new GameObject(name);
		if(parent)
		{
			// Parenting comes before the position because assigning parent keeps the world
			// position; x, y and z therefore end up relative to the parent.
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}
	static void Sphere(GameObject owner, float radius, bool trigger)
	{
		SphereCollider sphere = owner.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
	}
	static T Volume<T>(string name, GameObject main, float x, float y, float z, float radius) where T : Component, new()
	{
		// The volume is a child of Main at the given local place with a trigger sphere, and its
		// script is returned so the caller can fill the script's fields.
		GameObject volume = Make(name, main, x, y, z);
		Sphere(volume, radius, true);
		return volume.AddComponent<T>();
	}
	// An inactive object with a blank texture of its name.
	static GameObject Prefab(string name)
	{
		GameObject prefab = Make(name, null, 0, 0, 0);
		// An inactive prefab is skipped by updates, physics and clicks; copies made by Instantiate
		// are switched on.
		prefab.active = false;
		prefab.AddComponent<Renderer>().material.mainTexture = new Texture { name = name };
		return prefab;
	}
	static GameObject Building(string name, int points, Texture fire)
	{
		GameObject building = Prefab(name);
		building.AddComponent<AudioSource>().clip = Clip("burn", 1);
		Burn burn = building.AddComponent<Burn>();
		burn.fire = fire;
		burn.Point_Value = points;
		// A solid 0.75 sphere lets buildings set off the trigger volumes they pass through.
		Sphere(building, 0.75f, false);
		return building;
	}
	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}
	static GUITexture Hud(string name, GameObject battle)
	{
		GUITexture hud = Make(name, battle, 0, 0, 0).AddComponent<GUITexture>();
		hud.texture = new Texture { name = name };
		return hud;
	}
	// Twelve nodes on a circle in the y-z plane, the first at the top.
	static GameObject Lane(string name, GameObject sphere, float x, float radius)
	{
		GameObject lane = Make(name, sphere, x, 0, 0);
		for(int node = 0; node < 12; node++)
		{
			// The nodes step by 30 degrees: node 0 is at (0, r, 0), node 3 at (0, 0, r) on the far
			// side from the camera and node 6 at the bottom.
			double angle = node * Math.PI / 6;
			Sphere(Make("node" + node, lane, 0, (float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle))), 0.3f, false);
		}
		return lane;
	}
	// Eight shooters spread in y, just in front of the front planet; they fire along -z.
	static GameObject Cannon(string name, GameObject main, float x, GameObject blast)
	{
		GameObject cannon = Make(name, main, x, 0, -6);
		for(int row = 0; row < 8; row++)
		{
			// The rows run from y -1.4 for row 0 to 1.4 for row 7 in steps of 0.4, six units in
			// front of Main's origin.
			Shooter shooter = Make("shooter" + row, cannon, 0, 0.4f * row - 1.4f, 0).AddComponent<Shooter>();
			shooter.fireBall = blast.GetComponent<Rigidbody>();
			shooter.speed = 20;
		}
		return cannon;
	}
}
