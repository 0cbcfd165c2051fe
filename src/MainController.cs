/*
 * Runs the endless wave cycle. Start gathers the seven wave lists and starts the first wave.
 * TransitionWave makes the current wave list the spawn set and rotates it after one delay. NewWave
 * then advances the wave after a second delay and speeds up the spheres and the back spawner, and
 * the two coroutines keep starting each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MainController : MonoBehaviour {

	public GameObject Menu_GUI;
	public int wave_Index;
	public float TimeBetweenWaves;
		
	public GameObject backSphere;
	public GameObject frontSphere;
	public List<GameObject> wave1;
	public List<GameObject> wave2;
	public List<GameObject> wave3;
	public List<GameObject> wave4;
	public List<GameObject> wave5;
	public List<GameObject> wave6;
	public List<GameObject> wave7;
	public List<List<GameObject>> waveList;



	// Use this for initialization
	void Start () {
		waveList = new List<List<GameObject>>();
		waveList.Add(wave1);
		waveList.Add(wave2);
		waveList.Add(wave3);
		waveList.Add(wave4);
		waveList.Add(wave5);
		waveList.Add(wave6);
		waveList.Add(wave7);
		Wave1();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ControlWaves()
	{
	}
	public void Wave1()
	{
		GetComponent<BuildingSpawner>().Current_buildings.Add(GetComponent<BuildingSpawner>().Spawn_objects[0]);
		StartCoroutine(TransitionWave());
	}



	IEnumerator TransitionWave()
	{
		// The wave list itself is shared, not copied, so the rotation below persists into the
		// list's next turn.
		GetComponent<BuildingSpawner>().Current_buildings = waveList[wave_Index];
		yield return new WaitForSeconds(TimeBetweenWaves);
		// Rotates the list: the first entry is appended, then its first occurrence is removed.
		GetComponent<BuildingSpawner>().Current_buildings.Add(GetComponent<BuildingSpawner>().Current_buildings[0]);
		GetComponent<BuildingSpawner>().Current_buildings.Remove(GetComponent<BuildingSpawner>().Current_buildings[0]);
		switch(wave_Index)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;

		}
		
		
		StartCoroutine(NewWave());
	}


	IEnumerator NewWave()
	{
		Debug.Log("STARTING WAVE " + wave_Index);
		yield return new WaitForSeconds(TimeBetweenWaves);
		// After the seventh wave the index wraps to 0.
		if(wave_Index < waveList.Count - 1)
		{
			wave_Index++;
		}
		else
		{
			wave_Index = 0;
		}
		if (backSphere.GetComponent<SphereRotate>().Xrot >= -38)
		{
			// Starting from 0, this steps 0, -7, ... -35, -42 and then stops, since -42 is below
			// -38; the front sphere likewise stops at -70.
			backSphere.GetComponent<SphereRotate>().Xrot -= 7.0f;
		}
		if(frontSphere.GetComponent<SphereRotate>().Xrot >= -60)
		{
			frontSphere.GetComponent<SphereRotate>().Xrot -= 10.0f;
		}
		if(GetComponent<BackSpawnSpot>().SpawnTime >= 1.1)
		{
			// For example, 5 drops to 4, 3, 2, 1 and then stays there, as 1 is below 1.1.
			GetComponent<BackSpawnSpot>().SpawnTime--;
		}
		
		StartCoroutine(TransitionWave());
	}
	
}
