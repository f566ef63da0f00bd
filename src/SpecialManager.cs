/*
 * Handles special block hits. Loading gathers the animation sprite lists, which Effect looks up by
 * enum value. Start sets the area radius to a tenth of the shared height. Boom pushes nearby
 * "brick" colliders outward, and Eliminate destroys them with pooled effects. Both spawn a
 * SpecialEffect animation and destroy the source block. Reduce shrinks a block in steps before
 * destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialManager : MonoBehaviour {
    public static SpecialManager instance;
    /// <summary>
    /// Effect uses the enum's integer value as the list index. shoushi, baozha and xiaochu (0, 1,
    /// 2) line up with the three lists only when all are assigned, and wenhao and suoxiao (3, 4)
    /// fall past them.
    /// </summary>
    public enum type { shoushi, baozha, xiaochu, wenhao, suoxiao };
    public List<Sprite> shoushiList;
    public List<Sprite> baozhaList;
    public List<Sprite> xiaochuList;
    public List<List<Sprite>> list;
    float radius;
    public Transform effect;
    public Transform special;
    // Use this for initialization
    void Awake () {
        instance = this;
	}
	
	void Start () {
        Loading();
        // For example, a height of 20 gives a radius of 2 for Boom and Eliminate.
        radius = DataBaseManager.instance.height * 0.1f;
	}

    void Update()
    {

    }

    public bool Loading()
    {
        list = new List<List<Sprite>>();
        if (shoushiList != null)
        {
            list.Add(shoushiList);
        }
        if (baozhaList != null)
        {
            list.Add(baozhaList);
        }
        if (xiaochuList != null)
        {
            list.Add(xiaochuList);
        }
        return true;
    }

    public List<Sprite> Effect(type t)
    {
        if (list != null)
        {
            return list[(int)t];
        }
        return null;
    }

    public void Boom(Transform block)
    {
        Collider2D[] bricks = Physics2D.OverlapCircleAll(block.position, radius);
        for(int i = 0; i < bricks.Length; i++)
        {
            if(bricks[i].tag == "brick")
            {
                // The direction runs from the special block to each brick and is normalized, so
                // every brick gets an impulse of 30 whatever its distance.
                Vector2 forceDirection = new Vector2(bricks[i].transform.position.x, bricks[i].transform.position.y) -
                    new Vector2(block.position.x, block.position.y);
                bricks[i].GetComponent<Rigidbody2D>().AddForceAtPosition(forceDirection.normalized * 30,
                    new Vector2(block.position.x, block.position.y), ForceMode2D.Impulse);
            }
        }
        // The animation is a separate object, so it keeps playing after the block is destroyed
        // below.
        Transform fx = Instantiate(effect, block.position, effect.rotation);
        fx.gameObject.GetComponent<SpecialEffect>().type = type.baozha;
        fx.gameObject.GetComponent<SpecialEffect>().list = Effect(type.baozha);
        fx.SetParent(special);
        Destroy(block.gameObject);
    }

    public void Eliminate(Transform block)
    {
        Collider2D[] bricks = Physics2D.OverlapCircleAll(block.position, radius);
        AudioManager.instance.ChangeMusic(AudioManager.Music.Brick);
        for(int i = 0; i < bricks.Length; i++)
        {
            if (bricks[i].tag == "brick")
            {
                // Each brick gets a pooled effect at its position before it is destroyed.
                EffectManager.instance.EffectEnable(bricks[i].gameObject.transform);
                Destroy(bricks[i].gameObject);
            }
        }
        Transform fx = Instantiate(effect, block.position, effect.rotation);
        fx.gameObject.GetComponent<SpecialEffect>().type = type.xiaochu;
        fx.gameObject.GetComponent<SpecialEffect>().list = Effect(type.xiaochu);
        fx.SetParent(special);
        Destroy(block.gameObject);
    }

    /// <summary>
    /// The scale goes from 1 to 0.667 to 0.334, and the next hit destroys the block with an effect.
    /// Only that final hit returns true, and any num outside 1 to 3 changes nothing and returns
    /// false.
    /// </summary>
    public bool Reduce(Transform block, ref int num)
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key);
        switch (num)
        {
            case 3:
                block.localScale = new Vector3(0.667f, 0.667f, 1);
                num -= 1;
                return false;
            case 2:
                block.localScale = new Vector3(0.334f, 0.334f, 1);
                num -= 1;
                return false;
            case 1:
                EffectManager.instance.EffectEnable(block);
                Destroy(block.gameObject);
                return true;
            default:
                return false;
        }
    }

    public void Finger(Transform block)
    {
        
    }
}
