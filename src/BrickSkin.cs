using UnityEngine;

public class BrickSkin : MonoBehaviour
{
    public SpriteRenderer sprite;
    public int type;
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
        DrawSkin();
    
    }
    /// <summary>
    /// The first child must hold a SpriteRenderer for the light overlay.
    /// </summary>
    private void DrawSkin()
    {
        
        sprite.sprite = BrickManager.instance.BrickSkin(type);
        SpriteRenderer light = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        light.sprite = BrickManager.instance.LightSkin(type);
    }
}
