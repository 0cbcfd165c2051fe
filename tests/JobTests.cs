/*
 * Runs each player-facing job of the game through Play, which builds the scene, feeds it text
 * commands such as clicks, key presses and waits, and captures console output as a log. Each test
 * starts a fresh Play, drives it with Do or polls with Until in 0.02 s steps, then checks the log,
 * the text printed by show, or fields of scene components. Play's constructor redirects the
 * console and resets the global random seed, so tests share that state and rely on the assembly
 * setting that turns off parallel runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One test a job, as a player sees it.
public class JobTests
{
	/// <summary>
	/// Clicks the Start button; the Highscores button sits on the same row at x 495.
	/// </summary>
	const string start = "click 250 475";

	[Fact]
	public void MenuShowsItsButtonsPlaysMusicOnAndLogsHighscores()
	{
		Play play = new Play();
		// Screen notes the log length, runs show, and returns only the text added after that
		// point, so earlier log lines can't satisfy the button checks.
		string screen = play.Do("wait 0.1").Screen();
		Assert.Contains("button \"Start\"", screen);
		Assert.Contains("button \"Highscores\"", screen);
		// The music line must appear exactly once in the first 0.1 s, and a second time after the
		// 6 s wait.
		Assert.Single(Regex.Matches(play.Log, "sound: Music plays"));
		play.Do("wait 6", "click 495 475");
		Assert.Equal(2, Regex.Matches(play.Log, "sound: Music plays").Count);
		Assert.Matches("\nHighscores\n", play.Log);
	}

	[Fact]
	public void StartBringsTheGameAndWavesFollowFaster()
	{
		Play play = new Play();
		// The controller and its wave1 list are taken before Start, so later checks hold the very
		// list objects the game uses.
		MainController controller = play.Main<MainController>();
		List<GameObject> wave1 = controller.wave1;
		string screen = play.Do(start, "wait 0.2").Screen();
		Assert.Contains("go to spawn", play.Log);
		Assert.DoesNotContain("button \"Start\"", screen);
		Assert.Contains("heart_r: texture", screen);
		Assert.Contains("text \"", screen);
		play.Do("wait 10");
		Assert.Contains("STARTING WAVE 0", play.Log);
		Assert.Equal(new[] { "tower", "hut", "house" }, wave1.Select(building => building.name));
		play.Do("wait 10");
		// Assert.Same compares references: after a further 10 s the spawner's current list must be
		// the wave2 object itself, with rotation values of -27 and -30 and a spawn time of 2.
		Assert.Same(controller.wave2, play.Main<BuildingSpawner>().Current_buildings);
		Assert.Equal(-27, controller.backSphere.GetComponent<SphereRotate>().Xrot);
		Assert.Equal(-30, controller.frontSphere.GetComponent<SphereRotate>().Xrot);
		Assert.Equal(2, play.Main<BackSpawnSpot>().SpawnTime);
	}

	[Fact]
	public void BackBuildingsAreCopiedToTheFrontThenCleared()
	{
		Play play = new Play().Do(start);
		BuildingSpawner spawner = play.Main<BuildingSpawner>();
		Node back = null;
		// The assignment inside the lambda keeps the first node, across all back lanes in
		// masterList order, that holds a building; Until polls it for up to 10 s.
		Assert.True(play.Until(() => (back = spawner.masterList.SelectMany(lane => lane).Select(node => node.GetComponent<Node>()).FirstOrDefault(node => node.building)) != null, 10));
		// The index of the back lane that holds that node picks the front lane at the same index,
		// so 0 maps to lane1_F.
		GameObject lane = new[] { spawner.lane1_F, spawner.lane2_F, spawner.lane3_F }[spawner.masterList.FindIndex(nodes => nodes.Contains(back.gameObject))];
		string name = back.building.name;
		Node copy = null;
		// Scans the 12 children of that front lane for the copied building.
		Assert.True(play.Until(() => (copy = Enumerable.Range(0, 12).Select(index => Play.Node(lane, index)).FirstOrDefault(node => node.building)) != null, 10));
		Assert.Equal(name, copy.building.name);
		play.Do("wait 0.3");
		Assert.False(back.filled);
		Assert.Equal(0, back.transform.childCount);
		GameObject building = copy.building;
		// Unity's overloaded bool on a destroyed object is false, so !building waits up to 15 s
		// for the front copy to be removed.
		Assert.True(play.Until(() => !building, 15));
		Assert.True(copy.transform.position.y < -3);

		// A faster planet brings two filled nodes to the face within the 0.2 s wait; each is
		// cleared in its turn.
		play.Main<MainController>().backSphere.GetComponent<SphereRotate>().Xrot = -180;
		// OrderBy y then Take(2) gives the two lowest qualifying nodes, so pair[0] is the lower
		// one and is expected to clear first.
		List<Node> pair = spawner.spawnNodes_f_L1.Select(node => node.GetComponent<Node>()).Where(node => node.transform.position.z < 29 && node.transform.position.y > 2).OrderBy(node => node.transform.position.y).Take(2).ToList();
		pair.ForEach(node => play.Main<BackSpawnSpot>().SpawnObject(node.gameObject, 0));
		Assert.True(play.Until(() => !pair[0].filled, 1));
		Assert.True(pair[1].filled);
		play.Do("wait 0.2");
		Assert.False(pair[1].filled);
	}

	[Fact]
	public void FireChargeGrowsAndFillsTheMeter()
	{
		Play play = new Play().Do(start);
		LevelGUI level = play.menu.BattleGUI.GetComponent<LevelGUI>();
		Assert.Equal(0, play.Dragon.FireCharge);
		Assert.Null(level.fire_meter.texture);
		// Charge goes from 0 to 2 in 2 s, and the meter texture appears one 0.02 s frame after.
		play.Do("wait 2");
		Assert.Equal(2, play.Dragon.FireCharge);
		play.Do("wait 0.02");
		Assert.Same(level.fire_texture, level.fire_meter.texture);
		play.Do("wait 2");
		Assert.Equal(4, play.Dragon.FireCharge);
	}

	[Fact]
	public void TheDragonFollowsThePointerAndBurnsAHouse()
	{
		Play play = new Play().Do(start, "mouse 600 300", "wait 0.02");
		// Pointer x 600 is 200 px right of the 400 px centre: 0.85 * 200 / 400 * 9.2376 ≈ 3.93,
		// where 9.2376 is the view's half width 12 units out, as in Play.Aim; y 300 is the centre,
		// giving 0.
		Assert.Equal(0.85f * 200 / 400 * 9.2376f, play.Dragon.transform.position.x, 2);
		Assert.Equal(0, play.Dragon.transform.position.y, 2);
		BuildingSpawner spawner = play.Main<BuildingSpawner>();
		Node target = null;
		// Waits up to 20 s for a building on any of the three c_L node sets that has come nearer
		// than z -4.5.
		Assert.True(play.Until(() => (target = spawner.spawnNodes_c_L1.Concat(spawner.spawnNodes_c_L2).Concat(spawner.spawnNodes_c_L3).Select(node => node.GetComponent<Node>()).FirstOrDefault(node => node.building && node.transform.position.z < -4.5f)) != null, 20));
		GameObject house = target.building;
		Scoreboard score = GameObject.FindGameObjectWithTag("Scoreboard").GetComponent<Scoreboard>();
		int before = score.Points;
		play.Do(Play.Aim("click", house.transform.position));
		Assert.True(play.Until(() => !target.filled, 0.2f));
		Assert.Contains("sound: Dragon plays roar", play.Log);
		Assert.Contains("sound: " + house.name + " plays burn", play.Log);
		Assert.Equal("fire", house.GetComponent<Renderer>().material.mainTexture.name);
		play.Do("wait 0.04");
		// The range allows one extra point beyond Point_Value during the 0.04 s wait.
		Assert.InRange(score.Points - before, house.GetComponent<Burn>().Point_Value, house.GetComponent<Burn>().Point_Value + 1);
		play.Do("wait 0.2");
		Assert.True(!house);
		before = score.Points;
		score.AddPoints(50);
		play.Do("wait 0.02");
		Assert.Equal(before + 50, score.Points);
	}

	[Fact]
	public void WarnedNodesMakeTheCannonsHitTheDragon()
	{
		// Pointer x 553 is 153 px right of centre; Until allows up to 60 s for the first hit.
		Play play = new Play().Do(start, "mouse 553 300");
		LevelGUI level = play.menu.BattleGUI.GetComponent<LevelGUI>();
		Assert.True(play.Until(() => play.Dragon.Health < 10, 60));
		Assert.Contains("HIT ONCE", play.Log);
		Assert.Contains("warning(Clone)", play.Screen());
		Assert.Equal(9, play.Dragon.Health);
		play.Do("wait 5");
		Assert.Equal(128f / 255, level.heart_r.color.r, 3);
		// Alpha 9 * 12 / 255 ≈ 0.42 follows health 9; red is fixed at 128/255.
		Assert.Equal(9 * 12 / 255f, level.heart_r.color.a, 2);
	}

	[Fact]
	public void TheConeOpensWhileTheButtonOrSpaceIsHeld()
	{
		// Play(1) builds dragon type 1 instead of the default 2.
		Play play = new Play(1).Do(start, "wait 2");
		GameObject cone = play.Dragon.fireCone;
		// The cone's active flag follows each press and release one 0.02 s frame later, for both
		// Mouse0 and Space.
		Assert.False(cone.active);
		play.Do("press Mouse0", "wait 0.02");
		Assert.True(cone.active);
		play.Do("release Mouse0", "wait 0.02");
		Assert.False(cone.active);
		play.Do("press Space", "wait 0.02");
		Assert.True(cone.active);
		play.Do("release Space", "wait 0.02");
		Assert.False(cone.active);
	}

	[Fact]
	public void ADTurnTheCameraRig()
	{
		Play play = new Play();
		Transform rig = Camera.mainCamera.transform.parent;
		play.Do("press A", "wait 0.1", "release A");
		Assert.Contains("hitting left", play.Log);
		// 0.1 s of A leaves the rig's local x angle at 25 degrees, and 0.04 s of D then brings it
		// to 15.
		Assert.Equal(25, rig.localEulerAngles.x, 3);
		play.Do("press D", "wait 0.04", "release D");
		Assert.Contains("hitting right", play.Log);
		Assert.Equal(15, rig.localEulerAngles.x, 3);
	}

	[Fact]
	public void TheScoreGrowsByItself()
	{
		Play play = new Play().Do(start, "wait 2");
		Scoreboard score = GameObject.FindGameObjectWithTag("Scoreboard").GetComponent<Scoreboard>();
		// After 2 s the score must lie between 4 and 6, and the shown text must carry that exact
		// value.
		Assert.InRange(score.Points, 4, 6);
		Assert.Contains("text \"" + score.Points + "\"", play.Screen());
	}
}
