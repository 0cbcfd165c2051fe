using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scene, built and driven by its own command reader, as a player drives it.
public class Play
{
	public StartGUI menu;
	StringWriter output = new StringWriter();

	public Play(int dragonType = 2, int seed = 1)
	{
		Console.SetOut(output);
		UnityEngine.Random.seed = seed;
		menu = Program.Build(dragonType);
	}

	public Play Do(params string[] commands)
	{
		foreach(string command in commands)
		{
			Program.Command(command);
		}
		return this;
	}
	public string Log { get { return output.ToString(); } }
	public string Screen()
	{
		int from = Log.Length;
		Do("show");
		return Log.Substring(from);
	}
	// Plays frame by frame until done holds, for at most the given seconds.
	public bool Until(Func<bool> done, float seconds)
	{
		for(float time = 0; time < seconds && !done(); time += 0.02f)
		{
			Do("wait 0.02");
		}
		return done();
	}

	public T Main<T>() where T : Component
	{
		return menu.Main.GetComponent<T>();
	}
	public GameObject Child(string name)
	{
		foreach(Transform child in menu.Main.transform)
		{
			if(child.name == name)
			{
				return child.gameObject;
			}
		}
		return null;
	}
	public DragonUnit Dragon { get { return menu.BattleGUI.GetComponent<LevelGUI>().Dragon.GetComponent<DragonUnit>(); } }
	public static Node Node(GameObject lane, int index)
	{
		return lane.transform.GetChild(index).GetComponent<Node>();
	}

	// The pointer command that puts a point of the dragon's line of fire on p: the dragon sits at
	// 0.85 of the point 12 in front of the camera at z -20 (fov 60, 800x600), and fires toward the origin.
	public static string Aim(string verb, Vector3 p)
	{
		float scale = 8 / -p.z;
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", verb, 400 + p.x * scale * 400 / 9.2376f, 300 + p.y * scale * 300 / 6.9282f);
	}
}
