/*
 * Each time the object is enabled, both images restart from empty and grow their fill by deltaTime
 * times speed on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animation_CountingPage_BackGround : MonoBehaviour {
    public Image b1;
    public Image b2;
    public float speed;

    void Start()
    {
        speed = 3f;
    }

    void OnEnable()
    {
        b1.fillAmount = 0;
        b2.fillAmount = 0;
    }

    void FixedUpdate () {
        b1.fillAmount += Time.deltaTime * speed;
        b2.fillAmount += Time.deltaTime * speed;
    }
}
