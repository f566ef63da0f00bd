/*
 * Keeps player progress in PlayerPrefs. info loads every value in Awake, the values are held in
 * public fields, and each mutator writes its change back immediately. Skins use the Skin bit
 * flags: the equipped skin is a single flag, while each unlock field is a sum of flags.
 * GetSkinType maps a flag to the 0–3 list index used by BrickManager and CupsManager. info also
 * counts play days through UpdateGameTime and, when no skin is stored, equips and unlocks the
 * first one.
 */
using UnityEngine;

public class DateCacheManager : MonoBehaviour
{
    public static DateCacheManager instance;
    public int _bestScore;     //最高分
    public float _bestY;    //最高高度
    public int _isBeginner; //是否是新手要求
    public int _gameTimes;     //游戏次数
    public int _adsTimes;      //广告出现次数
    public int _gameDays;      //游戏天数
    public string _gameLastDays;   //游戏最后一次天数

    public int _glassSkin;   //装备水杯编号
    public int _blockSkin;   //装备方块皮肤编号
    public int _backgroundSkin; //装备背景编号
    public int _ballSkin;    //装备小球编号
    public int _effectsSkin; //装备音效编号

    public int _glassUnlock;//水杯解锁情况
    public int _blockUnlock;//方块解锁情况
    public int _backgroundUnlock;//背景解锁情况
    public int _ballUnlock;//小球解锁情况
    public int _effectsUnlock;//音效解锁情况

    public int _timesNum;       //统计游戏次数
    public int _daysNum;       //统计游戏天数

    /// <summary>
    /// The stored day holds only the calendar date, so it parses back to midnight of that day.
    /// </summary>
    string format = "yyyy-MM-dd";    
    void Awake()
    {
        instance = this;
        info();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Each value occupies its own bit (1, 2, 4 and 8), so several unlocks can share one int and be
    /// tested with &amp;.
    /// </summary>
    public enum Skin
    {
        skin1 = 1<<0,
        skin2 = 1 << 1,
        skin3 = 1 << 2,
        skin4 = 1 << 3,
    };

    public void UpdateGameTime()
    {
        // A stored day is compared with today; without one, this launch counts as a new play day.
        if (_gameLastDays != null && _gameLastDays != string.Empty)
        {
            System.DateTime oldDate = System.Convert.ToDateTime(_gameLastDays);

            System.DateTime newDate = System.DateTime.Now;

            // Days counts whole days. Because the stored value is midnight, any later calendar day
            // gives at least 1.
            int distance = (newDate - oldDate).Days;

            if (distance > 0)
            {
                // At most one day is added per call, however long the gap: a five-day gap still
                // adds 1.
                _gameDays++;
                _gameLastDays = newDate.ToString(format);
            }
        }
        else
        {
            _gameDays++;
            _gameLastDays = System.DateTime.Now.ToString(format);
        }
        // Both values are written back on every call, even when nothing changed.
        PlayerPrefs.SetInt("GameDays", _gameDays);
        PlayerPrefs.SetString("GameLastDays", _gameLastDays);
    }

    void info()
    {
        _gameLastDays = PlayerPrefs.GetString("GameLastDays");
        _gameDays = PlayerPrefs.GetInt("GameDays");
        // Runs right after the two values it needs are loaded and before the rest are read.
        UpdateGameTime();
        _isBeginner = PlayerPrefs.GetInt("IsBeginner");
        _timesNum = PlayerPrefs.GetInt("TimesNum");
        _daysNum = PlayerPrefs.GetInt("DaysNum");
        _bestScore = PlayerPrefs.GetInt("BestScore");
        _bestY= PlayerPrefs.GetFloat("BestY");
        _gameTimes = PlayerPrefs.GetInt("GameTimes");
        _adsTimes = PlayerPrefs.GetInt("AdsTimes");

        _glassSkin = PlayerPrefs.GetInt("GlassSkin");
        _blockSkin = PlayerPrefs.GetInt("BlockSkin");
        _backgroundSkin = PlayerPrefs.GetInt("BackgroundSkin");
        _ballSkin = PlayerPrefs.GetInt("BallSkin");
        _effectsSkin = PlayerPrefs.GetInt("EffectsSkin");

        _glassUnlock = PlayerPrefs.GetInt("GlassUnlock");
        _blockUnlock = PlayerPrefs.GetInt("BlockUnlock");
        _backgroundUnlock = PlayerPrefs.GetInt("BackgroundUnlock");
        _ballUnlock = PlayerPrefs.GetInt("BallUnlock");
        _effectsUnlock = PlayerPrefs.GetInt("EffectsUnlock");
        // GetInt returns 0 for a missing key, and 0 matches no Skin flag. So 0 means nothing was
        // saved, and skin1 (value 1) becomes both equipped and unlocked.
        if(_glassSkin == 0)
        {
            _glassSkin = (int)Skin.skin1;
            _glassUnlock = (int)Skin.skin1;
            PlayerPrefs.SetInt("GlassSkin", (int)Skin.skin1);
            PlayerPrefs.SetInt("GlassUnlock", (int)Skin.skin1);
        }
        if (_blockSkin == 0)
        {
            _blockSkin = (int)Skin.skin1;
            _blockUnlock = (int)Skin.skin1;
            PlayerPrefs.SetInt("BlockSkin", (int)Skin.skin1);
            PlayerPrefs.SetInt("BlockUnlock", (int)Skin.skin1);
        }
        if (_backgroundSkin == 0)
        {
            _backgroundSkin = (int)Skin.skin1;
            _backgroundUnlock = (int)Skin.skin1;
            PlayerPrefs.SetInt("BackgroundSkin", (int)Skin.skin1);
            PlayerPrefs.SetInt("BackgroundUnlock", (int)Skin.skin1);
        }
        if (_ballSkin == 0)
        {
            _ballSkin = (int)Skin.skin1;
            _ballUnlock = (int)Skin.skin1;
            PlayerPrefs.SetInt("BallSkin", (int)Skin.skin1);
            PlayerPrefs.SetInt("BallUnlock", (int)Skin.skin1);
        }
        if (_effectsSkin == 0)
        {
            _effectsSkin = (int)Skin.skin1;
            _effectsUnlock = (int)Skin.skin1;
            PlayerPrefs.SetInt("EffectsSkin", (int)Skin.skin1);
            PlayerPrefs.SetInt("EffectsUnlock", (int)Skin.skin1);
        }
    }
    //根据类型获得地址
    public int GetSkinType(int type)
    {
        // The argument must be a single flag: 4 maps to index 2, while 0, a sum of flags such as
        // 3, or any other value falls back to index 0.
        switch (type)
        {
            case (int)Skin.skin1: return 0;
            case (int)Skin.skin2: return 1;
            case (int)Skin.skin3: return 2;
            case (int)Skin.skin4: return 3;
            default: return 0;
        }
    }

    //更新水杯解锁状态
    public void AddGlassUnlock(Skin skin)
    {
        // Unlocks are added rather than OR-ed, so each flag must be added only once. Adding skin2
        // to 1 gives 3, but adding skin1 to 1 again gives 2, which reads as skin2 alone.
        _glassUnlock += (int)skin;
        PlayerPrefs.SetInt("GlassUnlock", _glassUnlock);
    }
    //更新方块解锁状态
    public void AddBlockUnlock(Skin skin)
    {
        _blockUnlock += (int)skin;
        PlayerPrefs.SetInt("BlockUnlock", _blockUnlock);
    }
    //更新背景解锁状态
    public void AddBackgroundUnlock(Skin skin)
    {
        _backgroundUnlock += (int)skin;
        PlayerPrefs.SetInt("BackgroundUnlock", _backgroundUnlock);
    }
    //更新小球解锁状态
    public void AddBallUnlock(Skin skin)
    {
        _ballUnlock += (int)skin;
        PlayerPrefs.SetInt("BallUnlock", _ballUnlock);
    }
    //更新音效解锁状态
    public void AddEffectsUnlock(Skin skin)
    {
        _effectsUnlock += (int)skin;
        PlayerPrefs.SetInt("EffectsUnlock", _effectsUnlock);
    }

    //游戏次数+1
    public void AddGameTimes()
    {
        _gameTimes++;     
        PlayerPrefs.SetInt("GameTimes", _gameTimes);
    }
    //刷新最高分
    public void AddBestScore(int score)
    {
        // The stored best only rises, but it is written back on every call.
        if (score > _bestScore)
        {
            _bestScore = score;
        }
        PlayerPrefs.SetInt("BestScore", _bestScore);
    }

    //刷新广告条件
    public bool Ads()
    {
        // Shows an ad once the game count has caught up with _adsTimes, then pushes that mark 2 to
        // 5 games further. For example, with both at 3 it returns true, and _adsTimes becomes 5 to
        // 8.
        if (_adsTimes > _gameTimes)
        {
            return false;
        }
        _adsTimes +=Random.Range(2,6);
        PlayerPrefs.SetInt("AdsTimes",_adsTimes);
        return true;
    }

    //获得最高高度
    public void UpdateBest()
    {
        // Keeps the lower of the stored value and the current cupY, so a new value is saved only
        // when cupY goes below it.
        if(_bestY > DataBaseManager.instance.cupY)
        {
            _bestY = DataBaseManager.instance.cupY;
            PlayerPrefs.SetFloat("BestY", _bestY);
        }
    }

    //彩蛋
    public void EasterEgg()
    {
        //更新解锁状态
        PlayerPrefs.SetInt("GlassUnlock", ((int)Skin.skin1 + (int)Skin.skin3 + (int)Skin.skin2 + (int)Skin.skin4));
        // 1 + 4 + 2 + 8 = 15 sets all four bits, unlocking every skin in each category. The fields
        // are then reloaded from the stored values.
        PlayerPrefs.SetInt("BlockUnlock", ((int)Skin.skin1 + (int)Skin.skin3 + (int)Skin.skin2 + (int)Skin.skin4));
        PlayerPrefs.SetInt("BackgroundUnlock", ((int)Skin.skin1 + (int)Skin.skin3 + (int)Skin.skin2 + (int)Skin.skin4));
        PlayerPrefs.SetInt("BallUnlock", ((int)Skin.skin1 + (int)Skin.skin3 + (int)Skin.skin2 + (int)Skin.skin4));
        PlayerPrefs.SetInt("EffectsUnlock", ((int)Skin.skin1 + (int)Skin.skin3 + (int)Skin.skin2 + (int)Skin.skin4));
        _glassUnlock = PlayerPrefs.GetInt("GlassUnlock");
        _blockUnlock = PlayerPrefs.GetInt("BlockUnlock");
        _backgroundUnlock = PlayerPrefs.GetInt("BackgroundUnlock");
        _ballUnlock = PlayerPrefs.GetInt("BallUnlock");
        _effectsUnlock = PlayerPrefs.GetInt("EffectsUnlock");
    }

    //游戏天数+1
    public void AddDaysNum()
    {
        _daysNum++;
        PlayerPrefs.SetInt("DaysNum", _daysNum);
    }
    //游戏次数+1
    public void AddTimesNum()
    {
        _timesNum++;
        PlayerPrefs.SetInt("TimesNum", _timesNum);
    }

    //检验新皮肤是否解锁
    public bool CheckSkin()
    {
        // Only reports and unlocks nothing. It returns true as soon as any category has a
        // still-locked skin whose threshold is met. Glass and background skins 2, 3 and 4 need 3,
        // 5 and 7 play days. Block, ball and effects skins need 20, 50 and 100 games. For example,
        // 4 play days with glass skin2 locked returns true.
        if ((((_glassUnlock & ((int)Skin.skin2)) == 0) && _gameDays >= 3) ||
            (((_glassUnlock & ((int)Skin.skin3)) == 0) && _gameDays >= 5) ||
            (((_glassUnlock & ((int)Skin.skin4)) == 0) && _gameDays >= 7))
        {
            return true;
        }
        if ((((_blockUnlock & ((int)Skin.skin2)) == 0) && _gameTimes >= 20) ||
           (((_blockUnlock & ((int)Skin.skin3)) == 0) && _gameTimes >= 50) ||
           (((_blockUnlock & ((int)Skin.skin4)) == 0) && _gameTimes >= 100))
        {
            return true;
        }
        if ((((_backgroundUnlock & ((int)Skin.skin2)) == 0) && _gameDays >= 3) ||
           (((_backgroundUnlock & ((int)Skin.skin3)) == 0) && _gameDays >= 5) ||
           (((_backgroundUnlock & ((int)Skin.skin4)) == 0) && _gameDays >= 7))
        {
            return true;
        }
        if ((((_ballUnlock & ((int)Skin.skin2)) == 0) && _gameTimes >= 20) ||
           (((_ballUnlock & ((int)Skin.skin3)) == 0) && _gameTimes >= 50) ||
           (((_ballUnlock & ((int)Skin.skin4)) == 0) && _gameTimes >= 100))
        {
            return true;
        }
        if ((((_effectsUnlock & ((int)Skin.skin2)) == 0) && _gameTimes >= 20) ||
           (((_effectsUnlock & ((int)Skin.skin3)) == 0) && _gameTimes >= 50) ||
           (((_effectsUnlock & ((int)Skin.skin4)) == 0) && _gameTimes >= 100))
        {
            return true;
        }
        return false;
    }
    //检验是否为新手
    public bool NoBeginner()
    {
        // Returns true only on the first call ever; the stored 1 makes every later call, including
        // calls in later sessions, return false.
        if (_isBeginner == 0)
        {
            _isBeginner = 1;
            PlayerPrefs.SetInt("IsBeginner",1);
            return true;
        }
            
        return false;
    }
}
