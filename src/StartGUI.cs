/*
 * Draws the start menu; pressing Start turns on Main and BattleGUI, then hides this menu 0.1
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartGUI : MonoBehaviour {
	public Font end_font;
	public GUIText title;
	public GameObject BattleGUI;
	
	public GameObject Main;

	void OnGUI()
	{
		GUIStyle fg = new GUIStyle();
		fg.font = end_font;
		fg.fontSize = 40;
		if(GUI.Button(new Rect(Screen.width/4, Screen.height/6, 100, 50), "Start", fg))
		{
			Debug.Log("go to spawn");
			StartCoroutine(StartGame());
		}
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/6, 190, 50), "Highscores", fg))
		{
			Debug.Log("Highscores");
		}
	}
	IEnumerator StartGame()
	{
		Main.SetActiveRecursively(true);
		BattleGUI.SetActiveRecursively(true);
		yield return new WaitForSeconds(0.1f);
		// Deactivating this object stops its own coroutines, so this step stays last.
		gameObject.SetActiveRecursively(false);
	}
}
