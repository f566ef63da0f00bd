/*
 * Keeps up to four brick sprite sets and two light sprite sets, and serves the sprite for a brick
 * type according to the equipped block skin. In Awake, LoadingSkin collects the non-null brick
 * sets into skins in their field order. BrickSkin reads the equipped skin index from
 * DateCacheManager and stores it in skinType. LightSkin then switches on that stored skinType, so
 * it reflects whichever skin the most recent BrickSkin call found.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrickManager : MonoBehaviour
{
    public static BrickManager instance;
    public List<Sprite> brickSkin1;
    public List<Sprite> brickSkin2;
    public List<Sprite> brickSkin3;
    public List<Sprite> brickSkin4;
    public List<Sprite> lightSkin1;
    public List<Sprite> lightSkin4;
    public List<List<Sprite>> skins;
    public int skinType;
    void Awake()
    {
        instance = this;
        LoadingSkin();
    }

    void Start()
    {
       
    }
    void Update()
    {      
    }

    public Sprite BrickSkin(int type)
    {
        if (skins != null)
        {            
            skinType = DateCacheManager.instance.GetSkinType(DateCacheManager.instance._blockSkin);
            // Brick types are 1-based: type 1 reads index 0 of the chosen set.
            return skins[skinType][type - 1];
        }
        else
        {
            return null;
        }
    }

    public Sprite LightSkin(int type)
    {
        // Light sprites exist only for skin indexes 0 and 3; any other skin gives null.
        switch (skinType)
        {
            case 0: return lightSkin1[type - 1];           
            case 3: return lightSkin4[type - 1];          
            default: return null;
        }
    }

    public bool LoadingSkin()
    {
        // A null set is skipped, so every set listed after it moves down one index in skins.
        skins = new List<List<Sprite>>();
        if (brickSkin1 != null)
            skins.Add(brickSkin1);
        if (brickSkin2 != null)
            skins.Add(brickSkin2);
        if (brickSkin3 != null)
            skins.Add(brickSkin3);
        if (brickSkin4 != null)
            skins.Add(brickSkin4);
        return true;
    }

}
