/*
 * Slides three main-page elements from fixed starting positions toward their target rects.
 * OnEnable snaps them to the start, and Update eases each one toward its target using its own
 * stored velocity.
 */
using UnityEngine;

public class Animation_MainPage_UI : MonoBehaviour
{
    public static Animation_MainPage_UI instance;

    public RectTransform _mark;
    public RectTransform _theme;
    public RectTransform _setting;

    public RectTransform _markTarget;
    public RectTransform _themeTarget;
    public RectTransform _settingTarget;

    /// <summary>
    /// SmoothDamp updates these between frames, and they are not reset when the page is enabled
    /// again.
    /// </summary>
    public Vector2 currentVelocity1 = Vector2.zero;
    public Vector2 currentVelocity2 = Vector2.zero;
    public Vector2 currentVelocity3 = Vector2.zero;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        _mark.anchoredPosition = Vector2.SmoothDamp(_mark.anchoredPosition, _markTarget.anchoredPosition, ref currentVelocity1, 0.2f,1000f,0.01f);
        // Theme moves more slowly: it uses a one-second smooth time and a fixed 0.1 s step, while
        // the other two use 0.2 s and 0.01 s.
        _theme.anchoredPosition = Vector2.SmoothDamp(_theme.anchoredPosition, _themeTarget.anchoredPosition, ref currentVelocity2, 1, 1000f, 0.10f);
        _setting.anchoredPosition = Vector2.SmoothDamp(_setting.anchoredPosition, _settingTarget.anchoredPosition, ref currentVelocity3, 0.2f, 1000f, 0.01f);
    }

    void Initialize()
    {
        _mark.anchoredPosition = new Vector2(-373, -486);
        _theme.anchoredPosition = new Vector2(574, -101);
        _setting.anchoredPosition = new Vector2(360, -343);
    }
}
