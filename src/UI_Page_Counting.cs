/*
 * Drives the end-of-run panel. OnEnable fills in the best score, the current score and the ball
 * count, and may open a milestone tips window. The buttons send the player into a new run, to the
 * main page or to the skin page. Every button plays the key sound first, and the four that leave
 * the panel also clear its ESC entry through UI_Page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Page_Counting : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake so other scripts can reach the panel; any later instance overwrites it.
    /// </summary>
    public static UI_Page_Counting instance;
    public Button _revive;
    public Button _reward;
    public Button _back;
    public Button _fBShare;
    public Button _replace;
    public Button _close;
    public Text _optimum;
    public Text _score;
    public Text _ball;
    public Transform _tips;
    /// <summary>
    /// Image slots that info fills; it writes indices 0 to 2, so each slot list needs at least
    /// three entries.
    /// </summary>
    public List<Image> _images;
    public List<Image> _names;
    /// <summary>
    /// Sprites are grouped by milestone in threes: 0-2 for 20 games, 3-5 for 50 and 6-8 for 100, so
    /// each sprite list needs at least nine entries.
    /// </summary>
    public List<Sprite> _imagesList;
    public List<Sprite> _namesList;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _revive.onClick.AddListener(Revive);
        _reward.onClick.AddListener(Reward);
        _back.onClick.AddListener(Back);
        _fBShare.onClick.AddListener(FBShare);
        _replace.onClick.AddListener(Replace);
        _close.onClick.AddListener(Close);
    }

    void OnEnable()
    {
        info();
    }

    /// <summary>
    /// Same sequence as Reward but adds no extra balls, and shows an interstitial only when
    /// DateCacheManager.Ads returns true.
    /// </summary>
    void Revive()  //復活
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        if (DateCacheManager.instance.Ads())
        {
            UplTV_Main.instance.ShowInterstitialAds();
        }
        UI_Page.instance.GamePage();  //切換面板到遊戲介面
        GameStart.instance.GameRestart();  //重置遊戲場景
        GameStart.instance.Play(false);  //開始遊戲
        UI_Page.instance.CountingEscPage();  //讓此面板不在下次執行ESC
    }
    void Reward() //廣告
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        // The steps below run as soon as this call returns; they are not tied to a reward
        // callback.
        UplTV_Main.instance.ShowRewardedVideo();
        UI_Page.instance.GamePage();  //切換面板到遊戲介面
        BallsManager.instance.BallReward();  //增加幾顆球
        GameStart.instance.GameRestart();  //重置遊戲場景
        GameStart.instance.Play(false);  //開始遊戲
        UI_Page.instance.CountingEscPage();  //讓此面板不在下次執行ESC
    }
    /// <summary>
    /// Resets the scene before switching to the main page and does not call Play, so no new run
    /// starts.
    /// </summary>
    void Back() //離開遊戲
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        if (DateCacheManager.instance.Ads())
        {
            UplTV_Main.instance.ShowInterstitialAds();
        }
        GameStart.instance.GameRestart();  //重置遊戲場景
        UI_Page.instance.CountingEscPage();  //讓此面板不在下次執行ESC
        UI_Page.instance.MainPage();  //切換面板到主介面
    }
    void FBShare()
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        FB_Manager.instance.ShareFaceBook();

    }
    /// <summary>
    /// Same as Back, but ends on the skin page.
    /// </summary>
    void Replace()  //更衣室
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        if (DateCacheManager.instance.Ads())
        {
            UplTV_Main.instance.ShowInterstitialAds();
        }
        GameStart.instance.GameRestart();  //重置遊戲場景
        UI_Page.instance.CountingEscPage();  //讓此面板不在下次執行ESC
        UI_Page.instance.SkinPage();  //切換面板到更衣室
    }
    /// <summary>
    /// Hides only the tips window; the panel itself stays open.
    /// </summary>
    void Close()  //close
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        _tips.gameObject.SetActive(false);
    }
    public void info()
    {
        _tips.gameObject.SetActive(false);
        // Shows the larger of the cached best score and this run's score, so a record set in this
        // run still appears if the cache holds the older best.
        _optimum.text = (DateCacheManager.instance._bestScore > DataBaseManager.instance.GetScore() ? DateCacheManager.instance._bestScore : DataBaseManager.instance.GetScore()) + "M";
        _score.text = DataBaseManager.instance.GetScore() + "M";
        _ball.text = DataBaseManager.instance.GetLife().ToString();
        // Milestones are tested highest first, and each needs _timesNum below its rank (1, 2, 3).
        // Each branch calls AddTimesNum before it shows the window. Example: _gameTimes 50 with
        // _timesNum 0 skips the 100 branch and shows sprites 3 to 5.
        if (DateCacheManager.instance._timesNum < 3 && DateCacheManager.instance._gameTimes == 100)
        {
            DateCacheManager.instance.AddTimesNum();
            _tips.gameObject.SetActive(true);
            AudioManager.instance.TipsMusic();
            _images[0].sprite = _imagesList[6];
            // SetNativeSize after each sprite change resizes the slot to that sprite's own pixel
            // size.
            _images[0].SetNativeSize();
            _names[0].sprite = _namesList[6];
            _names[0].SetNativeSize();
            _images[1].sprite = _imagesList[7];
            _images[1].SetNativeSize();
            _names[1].sprite = _namesList[7];
            _names[1].SetNativeSize();
            _images[2].sprite = _imagesList[8];
            _images[2].SetNativeSize();
            _names[2].sprite = _namesList[8];
            _names[2].SetNativeSize();
        }
        else if (DateCacheManager.instance._timesNum < 2 && DateCacheManager.instance._gameTimes == 50)
        {
            DateCacheManager.instance.AddTimesNum();
            _tips.gameObject.SetActive(true);
            AudioManager.instance.TipsMusic();
            _images[0].sprite = _imagesList[3];
            _images[0].SetNativeSize();
            _names[0].sprite = _namesList[3];
            _names[0].SetNativeSize();
            _images[1].sprite = _imagesList[4];
            _images[1].SetNativeSize();
            _names[1].sprite = _namesList[4];
            _names[1].SetNativeSize();
            _images[2].sprite = _imagesList[5];
            _images[2].SetNativeSize();
            _names[2].sprite = _namesList[5];
            _names[2].SetNativeSize();
        }
        else if (DateCacheManager.instance._timesNum < 1 && DateCacheManager.instance._gameTimes == 20)
        {
            DateCacheManager.instance.AddTimesNum();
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
            _images[2].sprite = _imagesList[2];
            _images[2].SetNativeSize();
            _names[2].sprite = _namesList[2];
            _names[2].SetNativeSize();
        }
    }
}
