/*
 * Once enabled, checks every frame whether this rect has dropped below the limit marker held by
 * the ball singleton, and if so passes its transform to BallIdles; isOn is never cleared in this
 * class.
 */
using UnityEngine;

public class Animation_MainPage_BallDeath : MonoBehaviour
{
    public RectTransform rectTransform;
    public bool isOn = false;
    void Start()
    {

    }

    void OnEnable()
    {
        isOn = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(isOn == true)
        {
            if(Animation_MainPage_Ball.instance.limit.anchoredPosition.y > rectTransform.anchoredPosition.y)
            {
                Animation_MainPage_Ball.instance.BallIdles(transform);
            }
        }
    }
}
