/*
 * While a finger or the mouse is held, scrolls the skin page up or down by a fixed amount each
 * frame in the direction of the drag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Page_DrawWindowVertical : MonoBehaviour 
{

    public RectTransform rtSkinPage;
    private Vector2 oriPos;
    private Vector2 curPos;
    private Vector2 dis;
    private float y;
    // Use this for initialization
    void Start () 
    {
        
    }
	
	// Update is called once per frame
	void Update () 
    {
		if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            oriPos = Input.mousePosition;
        }

        if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0))
        {
            curPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Normalizing drops the drag length. A drag straight up gives (0,1) and +20 units per
            // frame, a diagonal drag gives less vertical movement, and no offset gives none.
            dis = (curPos - oriPos).normalized;
            y = dis.y * 20;
            rtSkinPage.anchoredPosition = new Vector3(rtSkinPage.anchoredPosition.x, rtSkinPage.anchoredPosition.y + y);
        }

        if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
        {
            oriPos = Vector2.zero;  //將oriPos變回0
            y = 0;
        }
		
	}
}
