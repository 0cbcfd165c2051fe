using UnityEngine;

public class LevelGUI : MonoBehaviour {
	public GUITexture back_dragon;
	public GUITexture fire_meter;
	public GUITexture heart_b;
	public GUITexture heart_r;
	public GameObject Dragon;
	public Texture fire_texture;

	// Use this for initialization
	void Start () {
		back_dragon.pixelInset = new Rect(Screen.width/1.33f , Screen.height/1.5f, 256,256);
		fire_meter.pixelInset = new Rect(Screen.width/1.33f , Screen.height/1.8f, 256,256);
		heart_b.pixelInset = new Rect(Screen.width/1.33f , Screen.height/1.51f, 256,256);
		heart_r.pixelInset = new Rect(Screen.width/1.33f , Screen.height/1.51f, 256,256);
	
	}
	
	// Update is called once per frame
	void Update () {
		// With charge 10 the y scale is 10/15/4, about 0.17. The x and z scales are zero.
		fire_meter.transform.localScale = new Vector3(0f, Dragon.GetComponent<DragonUnit>().FireCharge/15 , 0)/4;
		// The meter rises by one pixel per 10 charge above the base height.
		fire_meter.pixelInset = new Rect(Screen.width/1.33f , Screen.height/1.5f + Dragon.GetComponent<DragonUnit>().FireCharge/10 , 256,200);
		if(Dragon.GetComponent<DragonUnit>().FireCharge < 1)
		{
			fire_meter.texture = null;

		}
		else
		{
			fire_meter.texture = fire_texture;
		}
		// Neutral grey; alpha is Health*12 on the 0-255 scale, so the heart fades as Health falls.
		Color col = new Color(128f/255,128f/255,128f/255);
		col.a = Dragon.GetComponent<DragonUnit>().Health * 12 / 255f;
		Debug.Log(col.a);

		// Eases the heart colour 5% of the way toward the target each frame.
		heart_r.color  = Color.Lerp(heart_r.color,col, .05f);

	}
}
