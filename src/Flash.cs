using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen flash of the defeat countdown: isOn lights the image up, then it fades out.
/// </summary>
public class Flash : MonoBehaviour
{
    public static Flash instance;
    public Image _image;
    public bool isOn;
    public float speed;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        speed = 3f;
    }

    void Update()
    {
        if (isOn)
        {
            isOn = false;
            _image.color = new Color(1, 1, 1, 1);
        }
        else if (_image.color.a > 0)
        {
            _image.color = new Color(1, 1, 1, Mathf.Max(0, _image.color.a - Time.deltaTime * speed));
        }
    }
}
