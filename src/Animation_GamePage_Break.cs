/*
 * Plays a one-shot sprite animation each time the shared score reaches a threshold, then raises
 * that threshold by stage. Once armed, FixedUpdate swaps one sprite from list every cdTime
 * seconds. On the twelfth frame it plays a sound and shows the threshold with an "M" suffix. After
 * the last frame, a coroutine waits one second, then rewinds and hides the panel. Restart sets the
 * threshold back to 10 and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_GamePage_Break : MonoBehaviour {
    public static Animation_GamePage_Break instance;
    public Transform _break;
    public Text _text;
    public float cd;
    public float cdTime;
    public int num;
    public bool isOn;
    public int score;
    public int stage;
    public List<Sprite> list;
    void Awake()
    {
        instance = this;
    }

    void Start () {
        isOn = false;
        cd = 0;
        num = 0;
        cdTime = 0.02f;
        stage = 10;      
        score = 10;
    }

    void FixedUpdate()
    {
        // The score test only arms the animation; isOn stays true until the frames run out, so
        // later score changes cannot restart it mid-play.
        if (DataBaseManager.instance.score >= score && !isOn)
        {
            isOn = true;
        }
        if (isOn)
        {
            _break.gameObject.SetActive(true);
            cd += Time.deltaTime;
            // num is advanced after the sprite is set, so num == 12 means the twelfth frame is
            // showing. With threshold 10 and stage 10, the text reads "10M" and the next trigger
            // waits for score 20.
            if (cd > cdTime)
            {
                _break.GetComponent<Image>().sprite = list[num];
                num++;
                cd = 0;               
                if (num == 12)
                {
                    AudioManager.instance.BreakMusic();
                    _text.text = score + "M";
                    score += stage;
                }
                else if (num > list.Count - 1)
                {
                    isOn = false;
                    StartCoroutine(WaitTime(1f));
                }               
            }
        }
    }
    /// <summary>
    /// The last frame stays visible for the given seconds. Then the index returns to 0 and the
    /// panel is hidden, so the next run starts from the first sprite.
    /// </summary>
    IEnumerator WaitTime(float time)
    {
        yield return new WaitForSeconds(time);
        num = 0;
        _text.text = string.Empty;
        _break.GetComponent<Image>().sprite = list[num];
        _break.gameObject.SetActive(false);
    }

    public void Restart()
    {
        score = 10;
        _break.gameObject.SetActive(false);
    }
}
