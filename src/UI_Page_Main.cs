/*
 * Runs the main menu. Start fills in the milestone tips and wires the buttons, and each button
 * plays the key sound before its action. Moves to the game, settings or skin page go through
 * UI_Page, and MainEscPage clears this panel's ESC entry. OnEnable only refreshes the tips icon,
 * so the milestone window is checked once per Start, not on every return to the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Page_Main : MonoBehaviour 
{
    public static UI_Page_Main instance;
    public Button _playGame;
    public Button _setting;
    public Button _mark;
    public Button _extension;
    public Button _theme;
    public Button _noAds;
    public Button _replace;
    public Button _close;
    public Transform _tipsIcon;
    public Transform _tips;
    public List<Image> _images;
    public List<Image> _names;
    public List<Sprite> _imagesList;
    public List<Sprite> _namesList;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Info();
        _playGame.onClick.AddListener(PlayGame);
        _setting.onClick.AddListener(Setting);
        _mark.onClick.AddListener(Mark);
        _extension.onClick.AddListener(Extension);
        _theme.onClick.AddListener(Theme);
        _noAds.onClick.AddListener(NoAds);
        _replace.onClick.AddListener(Replace);
        _close.onClick.AddListener(Close);
    }

    void Update()
    {

    }

    void OnEnable()
    {
        // The icon follows CheckSkin each time the menu is shown again.
        _tipsIcon.gameObject.SetActive(DateCacheManager.instance.CheckSkin());
    }

    void PlayGame()  //遊戲開始
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        // The ESC entry is cleared before the page switch, the reverse of the order in Setting and
        // Theme.
        UI_Page.instance.MainEscPage();  //讓此面板不在下次執行ESC
        UI_Page.instance.GamePage();  //切換面板到遊戲介面
        GameStart.instance.GameRestart();  //重置遊戲場景
        GameStart.instance.Play(false);  //開始遊戲
    }
    void Setting()  //設定
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        UI_Page.instance.SettingPage();  //切換面板到設定面板
        UI_Page.instance.MainEscPage();  //讓此面板不在下次執行ESC
    }
    void Mark()  //評等
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        // Opens a fixed web address on Android and another on iPhone; on any other platform the
        // button only plays the sound.
        if (Application.platform == RuntimePlatform.Android)
        {
           Application.OpenURL("https://www.google.com");
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://www.apple.com");
        }

    }
    /// <summary>
    /// Extension and NoAds only play the key sound.
    /// </summary>
    void Extension()  //地圖
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲

    }
    void Theme()  //主題
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        UI_Page.instance.SkinPage();
        UI_Page.instance.MainEscPage();
    }
    void NoAds()  //去廣告
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
    }
    /// <summary>
    /// Hides the tips window before leaving for the skin page, so it is closed if the menu is shown
    /// again.
    /// </summary>
    void Replace()  //跳過
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        _tips.gameObject.SetActive(false);
        UI_Page.instance.SkinPage();  //切換面板到更衣室介面
        UI_Page.instance.MainEscPage();  //讓此面板不在下次執行ESC
    }
    void Close()  //關閉教學介面
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        _tips.gameObject.SetActive(false);
    }
    void Info()
    {
        // Milestones are tested from 7 days down, and each needs _daysNum below its rank (1, 2,
        // 3). Each branch calls AddDaysNum before it shows the window. Example: _gameDays 5 with
        // _daysNum 1 skips the 7-day branch and shows sprites 2 and 3.
        if (DateCacheManager.instance._daysNum < 3 && DateCacheManager.instance._gameDays == 7)
        {
            DateCacheManager.instance.AddDaysNum();
            _tips.gameObject.SetActive(true);
            AudioManager.instance.TipsMusic();
            // Each milestone fills two slots, so each sprite list needs at least six entries: 0-1
            // for 3 days, 2-3 for 5 and 4-5 for 7.
            _images[0].sprite = _imagesList[4];
            _images[0].SetNativeSize();
            _names[0].sprite = _namesList[4];
            _names[0].SetNativeSize();
            _images[1].sprite = _imagesList[5];
            _images[1].SetNativeSize();
            _names[1].sprite = _namesList[5];
            _names[1].SetNativeSize();
        }
        else if (DateCacheManager.instance._daysNum < 2 && DateCacheManager.instance._gameDays == 5)
        {
            DateCacheManager.instance.AddDaysNum();
            _tips.gameObject.SetActive(true);
            AudioManager.instance.TipsMusic();
            _images[0].sprite = _imagesList[2];
            _images[0].SetNativeSize();
            _names[0].sprite = _namesList[2];
            _names[0].SetNativeSize();
            _images[1].sprite = _imagesList[3];
            _images[1].SetNativeSize();
            _names[1].sprite = _namesList[3];
            _names[1].SetNativeSize();
        }
        else if (DateCacheManager.instance._daysNum < 1 && DateCacheManager.instance._gameDays == 3)
        {
            DateCacheManager.instance.AddDaysNum();
            _tips.gameObject.SetActive(true);
            AudioManager.instance.TipsMusic();
            _images[0].sprite = _imagesList[0];
            _images[0].SetNativeSize();
            _names[0].sprite = _namesList[0];
            _names[0].SetNativeSize();
            _images[1].sprite = _imagesList[1];
            _images[1].SetNativeSize();
            _names[1].sprite = _namesList[1];
            _names[1].SetNativeSize();
        }
        // Refreshed again after the milestone branches, which run after the first OnEnable.
        _tipsIcon.gameObject.SetActive(DateCacheManager.instance.CheckSkin());
    }
}
