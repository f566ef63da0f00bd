/*
 * Pools one boom effect prefab and supplies the sprite set for the current effect skin.
 * EffectEnable takes an idle effect or instantiates a new one, places it at the target and parents
 * it under effectPools. EffectUnable reverses that, parking the effect under effectIdles. Start
 * builds the pool lists and the skin table, so EffectSkin and the pooling methods depend on Start
 * having run.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour {
    public static EffectManager instance;
    public Transform boomEffect;
    public Transform effectPools;
    public Transform effectIdles;

    public List<Transform> effectsPools;
    public List<Transform> effectsIdles;
    public List<Sprite> effectsSkin1;
    public List<Sprite> effectsSkin2;
    public List<Sprite> effectsSkin3;
    public List<Sprite> effectsSkin4;
    public List<List<Sprite>> skins;
    public int skinType;
    // Use this for initialization
    void Awake() {
        instance = this;
    }
    void Start() {
        effectsPools = new List<Transform>();
        effectsIdles = new List<Transform>();
        LoadingSkin();
    }

    // Update is called once per frame
    void Update() {
        
    }

    /// <summary>
    /// Null lists are skipped, so the entries after a missing one shift down. For example, with
    /// effectsSkin2 unset, effectsSkin3 sits at index 1.
    /// </summary>
    public bool LoadingSkin()
    {
        skins = new List<List<Sprite>>();
        if (effectsSkin1 != null)
        {
            skins.Add(effectsSkin1);
        }
        if (effectsSkin2 != null)
        {
            skins.Add(effectsSkin2);
        }
        if (effectsSkin3 != null)
        {
            skins.Add(effectsSkin3);
        }
        if (effectsSkin4 != null)
        {
            skins.Add(effectsSkin4);
        }
        return true;
    }

    public List<Sprite> EffectSkin()
    {
        if (skins != null)
        {
            // The skin type is read again on every call, so a change in the cache applies to the
            // next effect that asks.
            skinType = DateCacheManager.instance.GetSkinType(DateCacheManager.instance._effectsSkin);
            return skins[skinType];
        }
        return null;
    }

    public void EffectEnable(Transform pos) {
        Transform boom = null;
        if (effectsIdles.Count > 0) {
            boom = effectsIdles[0];
            // A reused effect is moved to the target position; a new one is created there
            // directly.
            boom.position = pos.position;
            effectsIdles.RemoveAt(0);
        }
        else {
            boom = Instantiate(boomEffect, pos.position, boomEffect.rotation);
        }
        if (boom != null) {
            effectsPools.Add(boom);
            boom.SetParent(effectPools);
            boom.gameObject.SetActive(true);
        }
    }

    public void EffectUnable(Transform effect) {
        
        // effect must be in the active list; otherwise IndexOf gives -1 and RemoveAt throws.
        effectsPools.RemoveAt(effectsPools.IndexOf(effect));
        effectsIdles.Add(effect);
        effect.SetParent(effectIdles);
        effect.gameObject.SetActive(false);
    }
}
