/*
 * Turns the live cup's height into the score: the absolute y of the cup divided by length, the
 * horizontal distance between two marker transforms, which is measured once at Start. The result
 * is passed to DataBaseManager.SetScore every frame during play, and SetScore keeps only the
 * highest value.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public Transform leftPos;
    public Transform rightPos;
    public float length;
    public bool isOn;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        length = Mathf.Abs(rightPos.position.x - leftPos.position.x);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStart.instance.Playing())
        {            
            Transform cup = CupsManager.instance.CupGame();
            if(cup != null)
            {
                // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                // even one. For example, |y| 7.6 with length 1.5 gives 5.07, so the score is 5.
                DataBaseManager.instance.SetScore(System.Convert.ToInt32(Mathf.Abs(cup.position.y) / length));//获取水杯最高处       
            }
            
        }
    }
}
