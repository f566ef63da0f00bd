/*
 * Handles player taps. While a game is playing, time is not paused and the beginner panel is
 * hidden, it ray-casts each touch that began this frame, or else a left mouse click, at the world
 * point under it. A hit brick plays the brick sound and an effect, and either the brick or its
 * whole model is destroyed. A hit special block runs its Effect.
 */
using UnityEngine;

public class ClickManger : MonoBehaviour
{
    void Update()
    {
        if (GameStart.instance.Playing() && Time.timeScale!=0 && !UI_Page_Game.instance._beginner.gameObject.activeSelf)
        {
            // The mouse branch runs only when no touch began this frame, so a touch is never
            // handled twice when it is also reported as a mouse click.
            if (Input.touchCount > 0 && System.Array.Exists(Input.touches, t => t.phase == TouchPhase.Began))
            {
                // Each touch that began this frame is ray-cast; touches already held are not.
                for (int i = 0; i < Input.touches.Length; i++)
                {
                    if (Input.touches[i].phase != TouchPhase.Began)
                    {
                        continue;
                    }
                    // Only x and y of the world point are kept, since the 2D ray cast works in the
                    // plane.
                    var wp = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
                    Vector2 touchPos = new Vector2(wp.x, wp.y);
                    // A zero-length ray cast returns the collider that overlaps the point, which
                    // turns the cast into a point pick.
                    RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
                    if (hit.collider != null && hit.collider.gameObject.tag == "brick")
                    {
                        AudioManager.instance.ChangeMusic(AudioManager.Music.Brick);
                        EffectManager.instance.EffectEnable(hit.collider.gameObject.transform);
                        // A parent with exactly two children is removed as a whole through
                        // ModelManager.DestroyModel; otherwise only the tapped brick is destroyed.
                        if (hit.collider.gameObject.transform.parent.childCount == 2)
                        {
                            ModelManager.instance.DestroyModel(hit.collider.gameObject.transform.parent);
                        }
                        else
                        {
                            Destroy(hit.collider.gameObject);
                        }                     
                    }
                    else if(hit.collider != null && hit.collider.gameObject.tag == "special")
                    {
                        AudioManager.instance.ChangeMusic(AudioManager.Music.Key);
                        hit.collider.gameObject.GetComponent<SpecialBlock>().Effect();
                    }
                }
            }
            else if (Input.GetMouseButtonDown(0))
            {
                var wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
                if (hit.collider != null && hit.collider.gameObject.tag == "brick")
                {
                    AudioManager.instance.ChangeMusic(AudioManager.Music.Brick);
                    EffectManager.instance.EffectEnable(hit.collider.gameObject.transform);
                    if (hit.collider.gameObject.transform.parent.childCount == 2)
                    {
                        ModelManager.instance.DestroyModel(hit.collider.gameObject.transform.parent);
                    }
                    else
                    {
                        Destroy(hit.collider.gameObject);
                    }
                }
                else if (hit.collider != null && hit.collider.gameObject.tag == "special")
                {
                    // Unlike the touch branch, this branch plays no Key sound before running the
                    // special block's effect.
                    hit.collider.gameObject.GetComponent<SpecialBlock>().Effect();
                }
            }
        }
    }
}
