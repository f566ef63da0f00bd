/*
 * Shows the revive offer after a run ends. OnEnable records the cup height and whether a continue
 * is left, and FixedUpdate steps a nine-second countdown. The player either watches an ad to
 * resume at the recorded height or moves on to the counting page. Reaching zero and declining make
 * the same three UI_Page calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Page_Revive : MonoBehaviour 
{
    public static UI_Page_Revive instance;
    public Button _continue;
    public Image _continueImage;
    public Button _noThank;
    public Text _optimum;
    public Text _score;
    public Image _countDown;
    public float time;  //暫停
    public int num;  //倒數
    public List<Sprite> _countList;
    private bool isContinue;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _continue.onClick.AddListener(Continue);
        _noThank.onClick.AddListener(Nothanks);
    }


    void FixedUpdate()
    {
        CountDown();
    }

    void OnEnable()
    {
        info();
    }

    public void info()
    {
        time = 0;  //暫停
        num = 9;  //倒數
        // _countList is indexed from 9 down to 0, so it needs at least ten sprites.
        _countDown.sprite = _countList[num];
        _optimum.text =  DateCacheManager.instance._bestScore + "M";  //更新最佳分數
        _score.text =  DataBaseManager.instance.GetScore() +"M";  //更新分數
        DataBaseManager.instance.cupY = CupsManager.instance.CupGame().position.y;  //重生杯子紀錄位置
        isContinue= DataBaseManager.instance.GetContinueTimes() > 0;  //是否能觀看廣告
        if (isContinue)  //倒數開始
        {
            _continueImage.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            // Alpha 150 dims the button when no continue is left; Continue then ignores presses.
            _continueImage.color = new Color32(255, 255, 255, 150);
        }
    }

    void CountDown()  //倒數換圖片
    {
        // Each time about one second of fixed steps adds up, num drops by one, so it goes from 9
        // to 0 in roughly nine seconds.
        if (num > 0)
        {
            if (time < 1.0f)
            {
                time += Time.deltaTime;
            }
            else
            {
                time = 0;
                num--;
                _countDown.sprite = _countList[num];  //更新為現在秒數的內容
            }
        }

        // Once num is 0, these calls repeat on every fixed step while this object stays active.
        if (num == 0)
        {
            UI_Page.instance.CountingPage();  //倒數為0就進入360度
            UI_Page.instance.ReviveEscPage();  //讓此面板不在下次執行ESC
            UI_Page.instance.GameEscPage();  //讓此面板不在下次執行ESC
        }
    }
    void Continue()//廣告
    {
        if (isContinue)
        {
            AudioManager.instance.ChangeMusic(AudioManager.Music.Key);  //播放聲音
            UplTV_Main.instance.ShowRewardedVideo();
            // With continues set to 0, the button is dimmed the next time info runs; the restart
            // uses the cup height saved in info.
            DataBaseManager.instance.SetContinueTimes(0);
            GameStart.instance.GameRestart(DataBaseManager.instance.cupY);   //重置遊戲場景並修改重置位置
            GameStart.instance.Play(true);  //開始遊戲
            Animation_GamePage_Revive.instance.Revive();
            UI_Page.instance.ReviveEscPage();  //讓此面板不在下次執行ESC
        }
    }
    void Nothanks() // 不要
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key);  //播放聲音
        UI_Page.instance.CountingPage();  //倒數為0就進入360度
        UI_Page.instance.ReviveEscPage();  //讓此面板不在下次執行ESC
        UI_Page.instance.GameEscPage();  //讓此面板不在下次執行ESC
    }
}
