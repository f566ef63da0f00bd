/*
 * Each frame, the camera and the background follow the height of the live game cup at x 0, with
 * the camera at z -10 and the background at z 10. With no cup, both return to the origin.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public static CameraMove instance;
    public Transform background;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Move();      
    }

    public void Move()
    {
        if (CupsManager.instance.CupGame() != null)
        {
            Transform cup = CupsManager.instance.CupGame();          
            transform.position = new Vector3(0, cup.position.y, -10);
            background.position = new Vector3(0, cup.position.y, 10);
        }
        else
        {
            transform.position = new Vector3(0,0, -10);
            background.position = new Vector3(0, 0, 10);
        }
    }

    public void Restart()
    {
        // Only the camera is reset here; the background is realigned by Move on the next Update.
        transform.position = new Vector3(0, 0, -10);
    }
}
