using UnityEngine;

/// <summary>
/// Counts balls inside this trigger as life, one up on entry and one down on exit.
/// </summary>
public class ChangeLife : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            DataBaseManager.instance.AddLife();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            DataBaseManager.instance.SubtractLife();
        }
    }
}
