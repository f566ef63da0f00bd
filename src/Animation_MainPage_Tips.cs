/*
 * Cycles an Image through a sprite list and wraps to the first sprite after the last, changing at
 * most one sprite per physics step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_MainPage_Tips : MonoBehaviour {
	public Image sprite;
	public int num;
	public float cd;
	public float cdTime;
	public List<Sprite> list;
	// Use this for initialization
	void Start () {
		cdTime = 0.01f;
		num = 0;
		cd = 0;
	}

	void FixedUpdate () {
		cd += Time.deltaTime;
		if (cd > cdTime) {
			sprite.sprite = list [num];
			num++;
			cd = 0;
			if (num > list.Count-1) {
				num = 0;
			}
		}
	}
}
