using UnityEngine;
using UnityEngine.UI;

public class Animation_MainPage_BallSkin : MonoBehaviour
{
	public Image sprite;
	// Use this for initialization
	void Start ()
	{
		DrawSkin ();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void DrawSkin()
	{
		// Reads the skin once at Start, so a skin chosen later shows only after this object is
		// recreated.
		sprite.sprite = Animation_MainPage_Ball.instance.BallSkin();	
	}
}
