/*
 * Checks the rules beneath the jobs by calling game components directly after Start: spawning is
 * refused on filled nodes and for wave indexes past the current list, a front house is copied only
 * while its back building exists, and charge and health stay within their bounds.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BuildingsGoOnlyOnFreeNodesAndOnlyFromTheCurrentWave()
	{
		Play play = new Play().Do("click 250 475");
		BuildingSpawner spawner = play.Main<BuildingSpawner>();
		Node back = Play.Node(spawner.lane1_B, 5);
		// The second spawn on the same back node must add nothing, leaving one child.
		play.Main<BackSpawnSpot>().SpawnObject(back.gameObject, 0);
		play.Main<BackSpawnSpot>().SpawnObject(back.gameObject, 0);
		Assert.Equal(1, back.transform.childCount);
		Node front = Play.Node(spawner.lane1_F, 7);
		spawner.FrontHouseSpawn(front.gameObject, 0);
		spawner.FrontHouseSpawn(front.gameObject, 0);
		Assert.Equal(1, front.transform.childCount);
		Node past = Play.Node(spawner.lane1_F, 8);
		// An index equal to Current_buildings.Count is one past the last building, so no house is
		// placed.
		spawner.FrontHouseSpawn(past.gameObject, spawner.Current_buildings.Count);
		Assert.False(past.filled);
	}

	[Fact]
	public void AFrontHouseIsCopiedOnlyWhileTheBackBuildingStands()
	{
		Play play = new Play().Do("click 250 475");
		BuildingSpawner spawner = play.Main<BuildingSpawner>();
		BuildingTransfer transfer = play.Main<BuildingTransfer>();
		Node back = Play.Node(spawner.lane1_B, 5);
		play.Main<BackSpawnSpot>().SpawnObject(back.gameObject, 0);
		// The trigger components are set by hand so Spawn copies from this back node to front node
		// 7 of lane 1 at once.
		transfer.GetTriggerL.GetComponent<GetBuildings>().BuildingNode = back.gameObject;
		transfer.SpawnTrigger_L.GetComponent<GetNode>().node = spawner.spawnNodes_c_L1[7];
		transfer.Spawn();
		Assert.True(Play.Node(spawner.lane1_F, 7).filled);
		// Object.Destroy takes effect at the end of the frame, hence the 0.02 s wait before the
		// second Spawn.
		Object.Destroy(back.building);
		play.Do("wait 0.02");
		transfer.SpawnTrigger_L.GetComponent<GetNode>().node = spawner.spawnNodes_c_L1[8];
		transfer.Spawn();
		Assert.False(Play.Node(spawner.lane1_F, 8).filled);
	}

	[Fact]
	public void ChargeStopsAtTenAndHealthAtOne()
	{
		Play play = new Play().Do("click 250 475", "wait 12");
		Assert.Equal(10, play.Dragon.FireCharge);
		// At health 1 a forced blast from Cannon2's child 4 must still log a hit yet leave health
		// at 1.
		play.Dragon.Health = 1;
		play.Do("mouse 553 300", "wait 0.02");
		play.Child("Cannon2").transform.GetChild(4).GetComponent<Shooter>().FireBlast();
		int from = play.Log.Length;
		play.Do("wait 0.1");
		Assert.Contains("HIT ONCE", play.Log.Substring(from));
		Assert.Equal(1, play.Dragon.Health);
	}
}
