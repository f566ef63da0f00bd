/*
 * Runs the settings panel. It toggles sound and music with matching on/off icons, calls the follow
 * action and counts a hidden run of music presses.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Page_Setting : MonoBehaviour 
{
    public static UI_Page_Setting instance;
    public Button _back;
    public Button _sounds;
    public Button _music;
    public Button _fBFollow;
    public Button _extension;
    /// <summary>
    /// These start from their serialized values and are only flipped here; they are never read back
    /// from AudioManager.
    /// </summary>
    public bool _soundsIsOn;
    public bool _musicIsOn;
    public Image _soundsImage;
    public Image _musicImage;
    public Sprite _on;
    public Sprite _off;
    /// <summary>
    /// Counts music toggles that turn music off; every other button and OnEnable reset it.
    /// </summary>
    public int _easterEgg;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _back.onClick.AddListener(Back);
        _sounds.onClick.AddListener(Sounds);
        _music.onClick.AddListener(Music);
        _fBFollow.onClick.AddListener(FBFollow);
        _extension.onClick.AddListener(Extension);
    }

    void Update()
    {

    }

    void Back()  //返回主頁面
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        UI_Page.instance.MainPage();  //切換面板到主介面
        UI_Page.instance.SettingEscPage();  //讓此面板不在下次執行ESC
    }
    void Sounds()  //開關音效
    {
        _easterEgg = 0;  //記錄音效按鈕次數
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        _soundsIsOn = !_soundsIsOn;
        _soundsImage.sprite = _soundsIsOn ? _on : _off;
        AudioManager.instance.LockAudio();  //開關音效
    }
    void Music() //開關音樂
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        _musicIsOn = !_musicIsOn;
        _musicImage.sprite = _musicIsOn ? _on : _off;
        AudioManager.instance.BgmPlay();  //音樂開關
        // Example, starting with music on: ten off-toggles take 19 presses. After that, every
        // press calls EasterEgg again until another button or reopening the panel resets the
        // count.
        if (!_musicIsOn)
        {
            _easterEgg++;
        }

        if(_easterEgg >= 10)  //計次
        {
            DateCacheManager.instance.EasterEgg();
        }
    }
    void FBFollow()  //臉書按鈕
    {
        _easterEgg = 0;  //記錄音效按鈕次數
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        FB_Manager.instance.FollowEvent();
    }
    void Extension() // 一定要有
    {
        _easterEgg = 0;  //記錄音效按鈕次數
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲

    }
    void OnEnable()
    {
        _easterEgg = 0;  //記錄音效按鈕次數
    }
}
