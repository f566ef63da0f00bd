/*
 * Each time the object is enabled, sweeps the fill of every listed Image up from empty; at speed
 * 3, a fill reaches full after about a third of a second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_RevivePage_BackGround : MonoBehaviour
{
    public List<Image> imageList;
    public float speed;
    void Start()
    {
        speed = 3f;
    }

    void OnEnable()
    {
        foreach(Image image in imageList)
        {
            image.fillAmount = 0f;
        }
    }

    void FixedUpdate()
    {
        foreach (Image image in imageList)
        {
            image.fillAmount += Time.deltaTime * speed;
        }
    }
}
