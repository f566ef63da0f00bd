using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The background that CameraMove moves; it shows the equipped background skin.
/// </summary>
public class BackGroundManager : MonoBehaviour
{
    public static BackGroundManager instance;
    public SpriteRenderer sprite;
    public List<Sprite> skins;

    void Awake()
    {
        instance = this;
    }

    public void BGInitialize()
    {
        sprite.sprite = skins[DateCacheManager.instance.GetSkinType(DateCacheManager.instance._backgroundSkin)];
    }
}
