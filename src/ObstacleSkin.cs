using UnityEngine;

public class ObstacleSkin : MonoBehaviour {
    public SpriteRenderer sprite;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// The sprite is set on every enable, so a reactivated obstacle picks up the current skin.
    /// </summary>
    void OnEnable() {
        DrawSkin();
    }

    void DrawSkin() {
        sprite.sprite = ObstacleManager.instance.ObstacleSkin();
    }
}
