/*
 * Handles the four pause-panel buttons. Each plays the key sound and clears the pause ESC entry,
 * and Back and Restart also reset the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Page_Pause : MonoBehaviour 
{
    public static UI_Page_Pause instance;
    public Button _back;
    public Button _continue;
    public Button _restart;
    public Button _extension;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _back.onClick.AddListener(Back);
        _continue.onClick.AddListener(Continue);
        _restart.onClick.AddListener(Restart);
        _extension.onClick.AddListener(Extension);
    }

    void Update()
    {

    }
    void Back()  //返回主頁面
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        GameStart.instance.GameRestart();  //重置遊戲場景
        UI_Page.instance.PauseEscPage();  //讓此面板不在下次執行ESC
        // Leaving the run also clears the game page's ESC entry, which Continue and Restart do not
        // do.
        UI_Page.instance.GameEscPage();  //讓此面板不在下次執行ESC
        UI_Page.instance.MainPage();  //切換面板到主介面
    }
    void Continue()  //繼續遊戲
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        UI_Page.instance.PauseEscPage();  //讓此面板不在下次執行ESC
    }
    void Restart()  //重新開始
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        GameStart.instance.GameRestart();  //重置遊戲場景
        GameStart.instance.Play(false);  //開始遊戲
        // The game page resets in OnEnable only when it is activated, so its reward button and
        // distance text are reset directly here.
        UI_Page_Game.instance.RewardInit();  //重置球的介面
        UI_Page_Game.instance.Restart();  //遊戲重置
        UI_Page.instance.PauseEscPage();  //讓此面板不在下次執行ESC
    }
    void Extension()  //圖鑑
    {
        AudioManager.instance.ChangeMusic(AudioManager.Music.Key); //播放按鍵聲
        // Apart from the sound, this only clears the pause panel's ESC entry, like Continue.
        UI_Page.instance.PauseEscPage();  //讓此面板不在下次執行ESC
    }
}
