using UnityEngine;

/// <summary>
/// Plays the cup sound on brick contact only once the cup has moved more than one score unit since
/// the last sound.
/// </summary>
public class CupCollider : MonoBehaviour
{
    private float y;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        // Restarts from height 0 each time the cup is enabled.
        y = 0;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "brick")
         {
            if (Mathf.Abs(transform.position.y - y) > ScoreManager.instance.length)
            {
                y = transform.position.y;
                AudioManager.instance.ChangeMusic(AudioManager.Music.Cup);
            }
        }
    }
}
