/*
 * Plays an assigned sprite list once, advancing at most one frame per physics step after cdTime
 * has elapsed, and then destroys its own object.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialEffect : MonoBehaviour {
    public SpriteRenderer sprite;
    public SpecialManager.type type;
    public int num;
    public float cd;
    public float cdTime;
    public List<Sprite> list;
	// Use this for initialization
	void Start () {
        num = 0;
        cd = 0;
        cdTime = 0.01f;
    }

    void FixedUpdate()
    {
        // list stays null until the spawner sets it, so nothing plays before then.
        if(list != null)
        {
            cd += Time.deltaTime;
            if (cd > cdTime)
            {
                sprite.sprite = list[num];
                num++;
                cd = 0;
                if (num > list.Count - 1)
                {
                    num = 0;
                    Destroy(gameObject);
                }
            }
        }     
    }
}
