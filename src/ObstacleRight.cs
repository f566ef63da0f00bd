/*
 * Makes an obstacle swing horizontally from the right border. It eases to rightBorder minus length
 * and holds 0.5 seconds within 0.1 units. It then eases back to rightBorder, holds 1 second and
 * repeats. It destroys itself once it rises above topBorder.
 */
using UnityEngine;

public class ObstacleRight : MonoBehaviour {
    public Transform border;
    /// <summary>
    /// Separate velocities keep the inward and outward SmoothDamp motions from sharing momentum.
    /// </summary>
    Vector3 currentVelocity1;
    Vector3 currentVelocity2;
    float smoothTime = 0.3f;
    float length;
    float cd1;
    float cd2;
    bool isOn;

    void Start () {
        // The target is subtracted from rightBorder here. For example, a border child 1.5 away
        // gives an extended target of rightBorder - 1.5.
        length = Vector3.Distance(transform.position, border.position);
        cd1 = 0.5f;
        cd2 = 1;
        isOn = true;
    }

    void OnEnable()
    {

    }
	
	void FixedUpdate () {
        if (isOn)
        {
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(DataBaseManager.instance.rightBorder - length, transform.position.y, 0), ref currentVelocity1, smoothTime);
        }
        else
        {
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(DataBaseManager.instance.rightBorder, transform.position.y, 0), ref currentVelocity2, smoothTime);
        }
        if (isOn)
        {
            if (Vector3.Distance(transform.position, new Vector3(DataBaseManager.instance.rightBorder - length, transform.position.y, 0)) < 0.1f)
            {
                // The countdown starts only after the obstacle settles within 0.1 units; while it
                // is still moving, the timer stays untouched.
                cd1 -= Time.deltaTime;
                if (cd1 < 0)
                {
                    cd1 = 0.5f;
                    isOn = false;
                }
            }
        }
        if (!isOn)
        {
            if (Vector3.Distance(transform.position, new Vector3(DataBaseManager.instance.rightBorder, transform.position.y, 0)) < 0.1f)
            {
                cd2 -= Time.deltaTime;
                if (cd2 < 0)
                {
                    cd2 = 1;
                    isOn = true;
                }
            }
        }
        // The obstacle is removed once it climbs above topBorder.
        if (transform.position.y > DataBaseManager.instance.topBorder)
        {
            Destroy(gameObject);
        }
    }
}
