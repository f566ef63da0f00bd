/*
 * Steps a tutorial through its sprites, one per click, and hides the tutorial object once the list
 * runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_Page_Beginner : MonoBehaviour, IPointerClickHandler
{
    public Transform _beginner;
    public Image _image;
    public List<Sprite> _sprites;
    public int num;

    void Start()
    {
        num = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // With three sprites, the first two clicks show sprites 1 and 2 and the third hides the
        // tutorial; sprite 0 is never assigned here, so it must already be on the Image.
        num++;
        if (num >= _sprites.Count)
        {
            _beginner.gameObject.SetActive(false);
        }
        else
        {
            _image.sprite = _sprites[num];
        }
    }
}
