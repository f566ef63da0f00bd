/*
 * Keeps a flag that tells whether any camera currently renders this object; other code reads it
 * through the static instance.
 */
using UnityEngine;

public class IfRender : MonoBehaviour {
    public static IfRender instance;
    public bool isRender;
	// Use this for initialization
	void Start () {
        instance = this;
	}
	
    void OnBecameVisible()
    {
        isRender = true;
    }

    void OnBecameInvisible()
    {
        isRender = false;
    }
}
