/*
 * Runs the in-game HUD. Each frame it refreshes the distance (only while a run is active), the
 * best distance and the ball count, and its buttons open the pause page or trade a rewarded video
 * for extra balls. Start wires the buttons, builds the countdown sprite sets and shows the
 * beginner tutorial when DateCacheManager.NoBeginner is true. CountDown is called from outside and
 * shows one countdown frame per second from the set that matches the background skin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Page_Game : MonoBehaviour
{
    public static UI_Page_Game instance;
    public Button _pauseBtn;
    public Button _rewardBtn;
    public Transform _reward;
    public Transform _countDown;
    public Text _bestDistance;
    public Text _distance;
    public Text _ballNumber;
    public Transform _beginner;

    public List<Sprite> countDown1;
    public List<Sprite> countDown2;
    public List<Sprite> countDown3;
    public List<Sprite> countDown4;

    /// <summary>
    /// Holds one sprite set per background skin type; CountDown indexes it with GetSkinType.
    /// </summary>
    public List<List<Sprite>> countDownList;
    /// <summary>
    /// Starts at 1 so the first CountDown call shows a frame at once instead of waiting a second.
    /// </summary>
    private float countDown;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _pauseBtn.onClick.AddListener(ToPausePage);
        _rewardBtn.onClick.AddListener(RewardBall);
        LoadingCountDown();
        countDown = 1;
        if (DateCacheManager.instance.NoBeginner())
        {
            _beginner.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        if (GameStart.instance.Playing())
        {
            DistanceUpdate();
        }
        BallNumberUpdate();
        BestDistanceUpdate();
    }

    void OnEnable()
    {
        Restart();
    }

    public void Restart()
    {
        _distance.text = "0M";
    }

    public bool LoadingCountDown()
    {
        countDownList = new List<List<Sprite>>();
        // Null lists are skipped, which would shift later sets to lower indices.
        if (countDown1 != null)
        {
                countDownList.Add(countDown1) ;
        }
        if (countDown2 != null)
        {
            countDownList.Add(countDown2);
        }
        if (countDown3 != null)
        {
            countDownList.Add(countDown3);
        }
        if (countDown4 != null)
        {
            countDownList.Add(countDown4);
        }
        return true;
    }

    public void DistanceUpdate()
    {

        _distance.text = DataBaseManager.instance.GetScore() + "M";  //更新分數
    }

    public void BestDistanceUpdate()
    {
        _bestDistance.text = DateCacheManager.instance._bestScore + "M";  //更新最佳分數
    }


    public void BallNumberUpdate()
    {
        _ballNumber.text = DataBaseManager.instance.GetLife().ToString(); //更新球數
    }

    void ToPausePage() //暫停
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key);
        if (GameStart.instance.Playing() && Time.timeScale != 0)
        {
            UI_Page.instance.PausePage();  //暫停頁面
        }
    }

    void RewardBall()  //冰淇淋
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放音樂
        if (GameStart.instance.Playing() && Time.timeScale != 0)
        {
            UplTV_Main.instance.ShowRewardedVideo();
            // Fifteen balls appear at the cup spawn point, and the reward button stays hidden
            // until RewardInit shows it again.
            BallsManager.instance.BallInitialize(15, CupsManager.instance.CupCreatePos());  //複製15顆球
            _reward.gameObject.SetActive(false);
        }
    }

    public void CountDown(int num)  //倒數
    {
        if (num != -1)
        {
            // Time adds up per call, so the one-second step holds only when CountDown is called
            // once per frame. Example: num 2 shows frame 2 of the skin's set, resets the timer and
            // turns Flash on.
            countDown += Time.deltaTime;
            if (countDown > 1)
            {
                if (!_countDown.gameObject.activeSelf)
                {
                    _countDown.gameObject.SetActive(true);
                }
                _countDown.GetComponent<Image>().sprite = countDownList[DateCacheManager.instance.GetSkinType(DateCacheManager.instance._backgroundSkin)][num];
                countDown = 0;
                Flash.instance.isOn = true;
            }
        }
        else
        {
            // A num of -1 hides the countdown and leaves the timer as it is.
            _countDown.gameObject.SetActive(false);  //關掉該物件
        }
    }

    public void RewardInit()
    {
        _reward.gameObject.SetActive(true);  //開啟該物件
    }
}
