/*
 * Shows a score that climbs about one point per twenty frames, plus bonuses sent by setting
 * pointValue and pointtrigger or by calling AddPoints.
 */
using UnityEngine;

public class Scoreboard : MonoBehaviour {
	public Font end_font;
	public int Points;
	public int ScoreAddRound;
	public float AnimSpeed = 5f;
	public bool pointtrigger;
	private float scoreAdd;
	public int pointValue;

	void OnGUI()
	{

		GUIStyle sz = new GUIStyle();
		sz.font = end_font;
		sz.fontSize = 15;
		GUI.TextArea(new Rect(Screen.width -115,10,200,200), Points.ToString(), sz);
	}
	void Update ()
	{
		scoreAdd += 0.049999997f ;
		// Points is taken before a bonus is added, so the bonus shows a frame later.
		Points = Mathf.RoundToInt(scoreAdd);
		if(pointtrigger)
		{
			scoreAdd += pointValue;
			pointtrigger = false;
		}	
	}
	public void AddPoints(int value)
	{
		Debug.Log("ADDING " + value);
		// Added to the running total, from which Update rebuilds Points each frame.
		scoreAdd += value;
	}

}
