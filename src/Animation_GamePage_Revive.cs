/*
 * Shows a revive panel with the current score and an "M" suffix for two seconds, then clears the
 * text and hides the panel; callers reach it through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_GamePage_Revive : MonoBehaviour {
    public static Animation_GamePage_Revive instance;
    public Transform _revive;
    public Text _text;
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Revive()
    {
        _revive.gameObject.SetActive(true);
        _text.text = DataBaseManager.instance.GetScore() + "M";
        StartCoroutine(WaitTime(2f));
    }

    /// <summary>
    /// This runs as a coroutine on this component, so disabling the object before the delay ends
    /// stops it and leaves the panel showing.
    /// </summary>
    IEnumerator WaitTime(float time)
    {
        yield return new WaitForSeconds(time);
        _text.text = string.Empty;
        _revive.gameObject.SetActive(false);
    }
}
