/*
 * Runs a repeating wave of 50 falling balls under ballPools, spawning one per frame. Hidden balls
 * are reused from the idle list before new ones are instantiated. Balls come back through
 * BallIdles, which hides them and counts deaths. After all 50 have returned and a further 3
 * seconds pass, the counters reset and a new wave starts. CloseAnimation parks every live ball and
 * stops the cycle until the next enable.
 */
using System.Collections.Generic;
using UnityEngine;

public class Animation_MainPage_Ball : MonoBehaviour {
    public static Animation_MainPage_Ball instance;
    public Transform ball;
    public RectTransform limit;
    public int ballNum;
    public int deathNum;
    public Transform ballPools;
    public Transform ballIdles;
    public List<Sprite> skins;
    List<Transform> ballspools;
    List<Transform> ballsidles;
    float CD;
    bool isOn;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The lists and counters are rebuilt on every enable, so each activation starts a fresh wave
    /// of 50.
    /// </summary>
    void OnEnable () {
        ballspools = new List<Transform>();
        ballsidles = new List<Transform>();
        CD = 0;
        ballNum = 50;
        deathNum = 0;
        isOn = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (isOn)
        {
            CreateBalls();
            // CD only accumulates once every ball of the wave has come back; when it passes 3
            // seconds, the next 50 are released.
            if (deathNum == 50)
            {
                CD += Time.deltaTime;
            }
            if (CD > 3f)
            {
                CD = 0;
                ballNum = 50;
                deathNum = 0;
            }
        }
	}

    void CreateBalls()
    {
        if (ball == null)
        {
            return;
        }
        if (ballNum > 0)
        {
            Transform b = null;
            if (ballsidles.Count > 0)
            {
                b = ballsidles[0];
                ballsidles.RemoveAt(0);
                b.gameObject.SetActive(true);
            }
            else
            {
                b = Instantiate(ball, new Vector3(0, 0, 0), ball.rotation);
            }
            b.SetParent(ballPools);
            // The integer form of Random.Range excludes the maximum, so the x offset is a whole
            // number from -10 to 9.
            b.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(Random.Range(-10, 10), 0);
            ballspools.Add(b);
            ballNum--;
        }
    }

    public Sprite BallSkin()
    {
        if (skins != null)
        {
            // The integer Random.Range(0, 2) yields only 0 or 1, so only the first two skins can
            // be chosen.
            return skins[Random.Range(0, 2)];
        }
        return null;
    }

    public void BallIdles(Transform t)
    {
        // t must already be in the live list; otherwise IndexOf returns -1 and RemoveAt throws.
        if (ballspools.Count > 0)
        {
            deathNum++;
            ballspools.RemoveAt(ballspools.IndexOf(t));
            t.SetParent(ballIdles);
            ballsidles.Add(t);
            t.gameObject.SetActive(false);
        }
    }

    public void CloseAnimation()
    {
        for(int i = 0; i < ballspools.Count; i++)
        {
            ballspools[i].SetParent(ballIdles);
            ballsidles.Add(ballspools[i]);
            ballspools[i].gameObject.SetActive(false);
        }
        ballspools.Clear();
        isOn = false;
    }
}
