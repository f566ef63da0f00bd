using UnityEngine;

public class BrickDeath : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// While the game runs, removes any brick or special block that enters this trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(GameStart.instance.isStart)
        {
            if (collision.gameObject.tag == "brick")
            {
                // Same rule as a tap: the last brick of a model takes its parent model with it.
                if (collision.gameObject.transform.parent.childCount == 2)
                {
                    ModelManager.instance.DestroyModel(collision.gameObject.transform.parent);
                }
                else
                {
                    // Destroy waits for the end of the frame, so the brick leaves its model now and
                    // a second brick entering in the same step is counted as the last one.
                    collision.gameObject.transform.SetParent(null);
                    Destroy(collision.gameObject);
                }
            }
            else if (collision.gameObject.tag == "special")
            {
                Destroy(collision.gameObject);
            }
        }
    }
}
