using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches the pages. Each page shown goes on the back-key list and each page hidden comes off it;
/// the newest page on the list answers the back key as its own back control would.
/// </summary>
public class UI_Page : MonoBehaviour
{
    public static UI_Page instance;
    public Transform main;
    public Transform game;
    public Transform setting;
    public Transform skin;
    public Transform pause;
    public Transform revive;
    public Transform counting;
    List<Transform> escPages = new List<Transform>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        MainPage();
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || escPages.Count == 0)
        {
            return;
        }
        // The main, revive and results pages ignore the back key.
        Transform page = escPages[escPages.Count - 1];
        if (page == game)
        {
            UI_Page_Game.instance._pauseBtn.onClick.Invoke();
        }
        else if (page == pause)
        {
            UI_Page_Pause.instance._continue.onClick.Invoke();
        }
        else if (page == setting)
        {
            UI_Page_Setting.instance._back.onClick.Invoke();
        }
        else if (page == skin)
        {
            // The skin room has no other way out.
            Close(skin);
            MainPage();
        }
    }

    void Open(Transform page)
    {
        page.gameObject.SetActive(true);
        escPages.Remove(page);
        escPages.Add(page);
    }

    void Close(Transform page)
    {
        page.gameObject.SetActive(false);
        escPages.Remove(page);
    }

    public void MainPage() { Open(main); }
    public void GamePage() { Open(game); }
    public void SettingPage() { Open(setting); }
    public void SkinPage() { Open(skin); }
    public void RevivePage() { Open(revive); }
    public void CountingPage() { Open(counting); }

    public void PausePage()
    {
        Open(pause);
        Time.timeScale = 0;
    }

    public void MainEscPage()
    {
        // Ends the ball shower, so that its balls are not left in the pool that OnEnable renews.
        Animation_MainPage_Ball.instance.CloseAnimation();
        Close(main);
    }

    public void GameEscPage() { Close(game); }
    public void SettingEscPage() { Close(setting); }
    public void ReviveEscPage() { Close(revive); }
    public void CountingEscPage() { Close(counting); }

    public void PauseEscPage()
    {
        Close(pause);
        Time.timeScale = 1;
    }
}
