/*
 * Plays the explosion frames from EffectManager's current effect skin once each time the object is
 * enabled, then hands the object back through EffectUnable. OnEnable resets the frame index and
 * timer and fetches the frame list, and FixedUpdate steps through the frames.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectBoom : MonoBehaviour
{
    public SpriteRenderer sprite;
    public int num;
    public float cd;
    public float cdTime;
    public List<Sprite> boomList;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnEnable()
    {
        // The first effects skin plays at twice the frame rate.
        if(DateCacheManager.instance._effectsSkin == (int)DateCacheManager.Skin.skin1)
        {
            cdTime = 0.01f;
        }
        else
        {
            cdTime = 0.02f;
        }
        num = 0;
        cd = 0;
        boomList = EffectManager.instance.EffectSkin();
    }
    void FixedUpdate()
    {
        // In FixedUpdate, Time.deltaTime is the fixed timestep, so at most one frame advances per
        // physics step, and every step advances a frame when the step is longer than cdTime.
        cd += Time.deltaTime;
        if(cd>cdTime)
        {
            sprite.sprite = boomList[num];
            num ++;
            cd = 0;
            // After the last frame is shown, the index wraps to 0 and the effect is released in
            // the same step.
            if (num > boomList.Count - 1)
            {
                num = 0;
                EffectManager.instance.EffectUnable(transform);
            }

        }
        
    }
}
