// The scene that the engine would load: every object the scripts read, with the fields their code
// reads wired. Art is blank named placeholders. Roots are built inactive and woken in an order that
// lets each Awake and OnEnable find what it reads.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Make records every parentless node as an inactive root, in creation order. Build then activates
/// the roots in that order, skipping the prefab holder.
/// </summary>
public class Scene
{
    /// <summary>World units of the view: 12 wide, 20 high, 60 pixels a unit.</summary>
    public const float ViewHalfHeight = 10;
    public Camera camera;
    public Transform canvas;
    public Transform background;
    public Transform bestMarker;

    /// <summary>The tower's segments, top row first: '#' brick, '.' none, 'x' explode, 'e' eliminate,
    /// 's' shrink, '?' question mark. Scores under 50 use 0-3, under 150 4-13, above that 10 on.</summary>
    static readonly string[][] Segments =
    {
        new[] { "##########", "#x######e#", "##########", "#s######?#" },
        new[] { "##########", "#e##..##x#", "##########", "#?######s#" },
        new[] { "####..####", "#s######x#", "#.#.##.#.#", "#e######?#" },
        new[] { "##########", "#x#....#e#", "##########", "##s####?##" },
        new[] { "##########", "###x##e###", "##########", "##########" },
        new[] { "###ss#####", "##########", "#.######.#", "##########" },
        new[] { "##########", "####?#####", "##########", "##..##..##" },
        new[] { "####xx####", "##########", "####ee####", "##########" },
        new[] { "##########", "#e######e#", "##########", "####ss####" },
        new[] { "##?####?##", "##########", "##########", "###x##x###" },
        new[] { "##########", "##s####s##", "####??####", "##########" },
        new[] { "#x######x#", "####ee####", "##########", "##########" },
        new[] { "##########", "###?##?###", "##s####s##", "####xx####" },
        new[] { "####ee####", "##########", "####ss####", "##########" },
        new[] { "##x#??#x##", "##########", "#e##ss##e#", "##########" },
        new[] { "##########", "?###xx###?", "##########", "##e####e##" },
    };

    /// <summary>
    /// Creation order is activation order. UI_Page is created last in MakePages, so it is woken
    /// after every page it refers to.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// The holder stays inactive, so the ball, cup, block, obstacle and effect templates under it
    /// are inactive in the hierarchy.
    /// </summary>
    Transform prefabs;

    public static Scene Build()
    {
        var scene = new Scene();
        scene.Make();
        foreach (var root in scene.roots)
            if (root != scene.prefabs.gameObject) root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// Each call makes a new Sprite with that name.
    /// </summary>
    static Sprite Art(string name) => new Sprite(name);

    /// <summary>
    /// Names run from name0 to name(count-1): Art("brick1_", 3) gives brick1_0, brick1_1 and
    /// brick1_2.
    /// </summary>
    static List<Sprite> Art(string name, int count)
    {
        var list = new List<Sprite>();
        for (int i = 0; i < count; i++) list.Add(new Sprite(name + i));
        return list;
    }

    /// <summary>
    /// UI nodes get a RectTransform. A parentless node is deactivated before anything is attached
    /// to it. Parented nodes keep activeSelf true and inherit their root's state. SetParent with
    /// false keeps x and y as offsets local to the parent.
    /// </summary>
    GameObject Node(string name, Transform parent, float x = 0, float y = 0, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// wire runs right after AddComponent while the root is still inactive, so fields are in place
    /// before activation.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> wire = null) where T : Component
    {
        T component = go.AddComponent<T>();
        wire?.Invoke(component);
        return component;
    }

    static SpriteRenderer Drawn(GameObject go, string sprite) => Add<SpriteRenderer>(go, r => r.sprite = Art(sprite));

    /// <summary>
    /// The offset moves the box's centre relative to the object.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false, float offsetX = 0, float offsetY = 0) =>
        Add<BoxCollider2D>(go, b => { b.size = new Vector2(width, height); b.isTrigger = trigger; b.offset = new Vector2(offsetX, offsetY); });

    static Rigidbody2D Body(GameObject go, float gravityScale) => Add<Rigidbody2D>(go, b => b.gravityScale = gravityScale);

    /// <summary>
    /// Roots are created in the order of these calls, which sets the order in which Build wakes
    /// them.
    /// </summary>
    void Make()
    {
        prefabs = Node("Prefabs", null).transform;
        MakeCamera();
        Add<DateCacheManager>(Node("DateCacheManager", null));
        Add<DataBaseManager>(Node("DataBaseManager", null));
        MakeManagers();
        MakePages();
    }

    void MakeCamera()
    {
        background = Node("Background", null, 0, 0).transform;
        var backgroundSprite = Drawn(background.gameObject, "background");
        // The manager gets this renderer and four skins, background0 to background3.
        Add<BackGroundManager>(background.gameObject, m => { m.sprite = backgroundSprite; m.skins = Art("background", 4); });

        var cameraObject = Node("Main Camera", null, 0, 0);
        cameraObject.tag = "MainCamera";
        // z -10 replaces the z 0 that Node set.
        cameraObject.transform.localPosition = new Vector3(0, 0, -10);
        // A half height of 10 over 1200 pixels is 60 pixels per unit, and the 720-pixel width
        // spans 12 units.
        camera = Add<Camera>(cameraObject, c => { c.orthographicSize = ViewHalfHeight; c.pixelWidth = 720; c.pixelHeight = 1200; });
        Add<CameraMove>(cameraObject, m => m.background = background);
        // The walls are children of the camera, so they move with it.
        Transform Wall(string name, float x, float y, float width, float height)
        {
            var wall = Node(name, cameraObject.transform, x, y);
            Box(wall, width, height);
            return wall.transform;
        }
        Add<CameraCollider>(cameraObject, c =>
        {
            // The top wall is at 13, above the view's top at 10. The bottom is at -10.6, just
            // below the view. The side walls are at ±6, the view's side edges, and 30 high. Every
            // wall is 0.2 thick.
            c.topCollider = Wall("top", 0, 13, 14, 0.2f);
            c.bottomCollider = Wall("bottom", 0, -10.6f, 14, 0.2f);
            c.leftCollider = Wall("left", -6, 0, 0.2f, 30);
            c.rightCollider = Wall("right", 6, 0, 0.2f, 30);
        });
        // The 14 by 2 trigger centred at 11.5 spans 10.5 to 12.5, above the view's top and below
        // the top wall.
        var death = Node("brickDeath", cameraObject.transform, 0, ViewHalfHeight + 1.5f);
        Box(death, 14, 2, true);
        Add<BrickDeath>(death);
    }

    void MakeManagers()
    {
        Add<GameStart>(Node("GameStart", null));
        // ModelManager's pool is a root of its own, created right after ModelManager and woken
        // right after it.
        Add<ModelManager>(Node("ModelManager", null), m => { m.models = MakeSegments(); m.modelPools = Node("models", null).transform; });
        Add<ObstacleManager>(Node("ObstacleManager", null), m =>
        {
            // The left template uses side 1 and the right template side -1.
            m.leftObstacle = MakeObstacle("obstacleLeft", 1);
            m.rightObstacle = MakeObstacle("obstacleRight", -1);
            m.obstaclePools = Node("obstacles", null).transform;
            m.skins = Art("obstacle", 4);
        });
        Add<CupsManager>(Node("CupsManager", null), m =>
        {
            m.cups = new List<Transform>();
            // Four cup templates, with sprites cup1 to cup4.
            for (int i = 1; i <= 4; i++) m.cups.Add(MakeCup(i));
        });
        Add<BallsManager>(Node("BallsManager", null), m =>
        {
            // The ball template lies under the prefab holder, with a 0.25 radius and gravity scale
            // 1.
            var ball = Node("ball", prefabs);
            ball.tag = "ball";
            Add<CircleCollider2D>(ball, c => c.radius = 0.25f);
            Body(ball, 1);
            Drawn(ball, "ball");
            m.ball = ball.transform;
            m.ballPools = Node("balls", null).transform;
        });
        Add<BrickManager>(Node("BrickManager", null), m =>
        {
            m.brickSkin1 = Art("brick1_", 3); m.brickSkin2 = Art("brick2_", 3);
            m.brickSkin3 = Art("brick3_", 3); m.brickSkin4 = Art("brick4_", 3);
            m.lightSkin1 = Art("light1_", 3); m.lightSkin4 = Art("light4_", 3);
        });
        var effects = Node("EffectManager", null);
        Add<EffectManager>(effects, m =>
        {
            var boom = Node("boom", prefabs);
            var boomSprite = Drawn(boom, "boom");
            Add<EffectBoom>(boom, b => b.sprite = boomSprite);
            m.boomEffect = boom.transform;
            // These two pools are children of EffectManager, not roots of their own.
            m.effectPools = Node("effects", effects.transform).transform;
            m.effectIdles = Node("idleEffects", effects.transform).transform;
            m.effectsSkin1 = Art("boom1_", 4); m.effectsSkin2 = Art("boom2_", 4);
            m.effectsSkin3 = Art("boom3_", 4); m.effectsSkin4 = Art("boom4_", 4);
        });
        var specials = Node("SpecialManager", null);
        Add<SpecialManager>(specials, m =>
        {
            var effect = Node("specialEffect", prefabs);
            var effectSprite = Drawn(effect, "specialEffect");
            Add<SpecialEffect>(effect, e => e.sprite = effectSprite);
            m.effect = effect.transform;
            m.special = specials.transform;
            m.shoushiList = Art("shoushi", 4); m.baozhaList = Art("baozha", 4); m.xiaochuList = Art("xiaochu", 4);
        });
        var boss = Node("BossManager", null);
        Add<BossManager>(boss, m =>
        {
            // The finger starts at y 30, far above the view's top at 10.
            var finger = Node("finger", boss.transform, 0, 30);
            m.fingerSprite = Drawn(finger, "finger");
            Add<IfRender>(finger);
            m.finger = finger.transform;
            m.fingerAnimation = Art("fingerTap", 4);
            m.fingerAnimation2 = Art("fingerHover", 4);
        });
        var score = Node("ScoreManager", null);
        // The left anchor sits at local x 0 and the right one at x 1.
        Add<ScoreManager>(score, m => { m.leftPos = Node("left", score.transform, 0).transform; m.rightPos = Node("right", score.transform, 1).transform; });
        Add<ClickManger>(Node("ClickManger", null));
        var audio = Node("AudioManager", null);
        Add<AudioManager>(audio, m =>
        {
            // Both sources sit on one object. sound has no clip, and music plays the "music" clip.
            m.sound = Add<AudioSource>(audio);
            m.music = Add<AudioSource>(audio, s => s.clip = new AudioClip("music"));
            // The order Key, Brick, Cup matches AudioManager.Music, whose values index this list.
            m.clips = new List<AudioClip> { new AudioClip("key"), new AudioClip("brick"), new AudioClip("cup") };
            m.tips = new AudioClip("tips");
            m.milestone = new AudioClip("milestone");
        });
        Add<UplTV_Main>(Node("UplTV_Main", null));
        Add<FB_Manager>(Node("FB_Manager", null));
        // Game.Field reads this marker's y to place its "<best" label.
        bestMarker = Node("best", null).transform;
        Drawn(bestMarker.gameObject, "best");
        Add<BestManager>(Node("BestManager", null), m => m.best = bestMarker);
    }

    List<Transform> MakeSegments()
    {
        var models = new List<Transform>();
        for (int i = 0; i < Segments.Length; i++)
        {
            var model = Node("model" + i, prefabs);
            // Each model gets a "bottom" child at local y -10, below its lowest row.
            Node("bottom", model.transform, 0, -10);
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 10; column++)
                {
                    char kind = Segments[i][row][column];
                    if (kind == '.') continue;
                    // Column 0 sits at x -4.5 and column 9 at 4.5, so ten 1-wide blocks fill x -5
                    // to 5. Row 0 is at y -1.5 and row 3 at -9, 2.5 apart.
                    var block = Node(kind == '#' ? "brick" : "special", model.transform, column - 4.5f, -1.5f - 2.5f * row);
                    Box(block, 1, 1);
                    // The brick type cycles by row: rows 0, 1, 2 and 3 give types 1, 2, 3 and 1.
                    if (kind == '#') MakeBrick(block, row % 3 + 1);
                    else MakeSpecial(block, kind);
                }
            models.Add(model.transform);
        }
        return models;
    }

    void MakeBrick(GameObject brick, int type)
    {
        brick.tag = "brick";
        // Gravity scale 0 means the brick's body does not fall under gravity.
        Body(brick, 0);
        var sprite = Drawn(brick, "brick");
        var light = Node("light", brick.transform);
        Drawn(light, "light");
        Add<BrickSkin>(brick, s => { s.sprite = sprite; s.type = type; });
    }

    static void MakeSpecial(GameObject block, char kind)
    {
        block.tag = "special";
        // 'x' maps to baozha, 'e' to xiaochu and 's' to suoxiao; any other character, '?' here,
        // maps to wenhao. The block's sprite is named after the enum value.
        var type = kind == 'x' ? SpecialManager.type.baozha : kind == 'e' ? SpecialManager.type.xiaochu
            : kind == 's' ? SpecialManager.type.suoxiao : SpecialManager.type.wenhao;
        Drawn(block, type.ToString());
        Add<SpecialBlock>(block, s => s.type = type);
    }

    /// <summary>side 1: on the left, swinging right; -1: on the right, swinging left.</summary>
    Transform MakeObstacle(string name, int side)
    {
        var obstacle = Node(name, prefabs);
        // The border sits 3 units toward the swing side: x +3 on the left template, -3 on the
        // right one.
        var border = Node("border", obstacle.transform, 3 * side).transform;
        var sprite = Drawn(obstacle, "obstacle");
        // The 3 by 1 box is shifted away from the border: on the left template it spans x -3 to 0,
        // on the right template 0 to 3.
        Box(obstacle, 3, 1, false, -1.5f * side);
        Add<ObstacleSkin>(obstacle, s => s.sprite = sprite);
        // Any side that is not positive gets ObstacleRight.
        if (side > 0) Add<ObstacleLeft>(obstacle, o => o.border = border);
        else Add<ObstacleRight>(obstacle, o => o.border = border);
        return obstacle.transform;
    }

    Transform MakeCup(int skin)
    {
        var cup = Node("cup", prefabs);
        Body(cup, 1);
        // The body is 2 by 2, so its rim is 1 unit from the centre on each side.
        Box(cup, 2, 2);
        Drawn(cup, "cup" + skin);
        Add<CupCollider>(cup);
        Node("createPos", cup.transform, 0, 2);
        // "life" shares createPos's spot 2 units above the centre. Its 2 by 2 trigger spans 1 to 3
        // units above the cup's centre.
        var life = Node("life", cup.transform, 0, 2);
        Box(life, 2, 2, true);
        Add<ChangeLife>(life);
        return cup.transform;
    }

    // ---- pages ----

    GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        // Node never deactivates a node that has a parent, so only nodes with active false start
        // hidden here.
        var go = Node(name, parent, x, y, true);
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// With no name the sprite stays null; Game.Show prints such pictures with an empty sprite
    /// name.
    /// </summary>
    static Image Picture(GameObject go, string sprite = null) => Add<Image>(go, i => i.sprite = sprite == null ? null : Art(sprite));

    /// <summary>
    /// The node and its sprite take the field's name, which is the name Game.Click and Game.Buttons
    /// match.
    /// </summary>
    Button Press(string field, Transform page, float x = 0, float y = 0)
    {
        var go = Ui(field, page, x, y);
        Picture(go, field);
        return Add<Button>(go);
    }

    Text Label(string name, Transform page, float x = 0, float y = 0) => Add<Text>(Ui(name, page, x, y));

    /// <summary>
    /// Nodes are named name0 to name(count-1), each with a null sprite.
    /// </summary>
    List<Image> Pictures(string name, Transform parent, int count)
    {
        var list = new List<Image>();
        for (int i = 0; i < count; i++) list.Add(Picture(Ui(name + i, parent)));
        return list;
    }

    void MakePages()
    {
        canvas = Node("Canvas", null, 1000, 0, true).transform;
        // Only main starts visible. The sibling order here decides which same-named button
        // Game.Click presses.
        var main = Ui("main", canvas);
        var game = Ui("game", canvas, active: false);
        var setting = Ui("settings", canvas, active: false);
        var skin = Ui("skins", canvas, active: false);
        var pause = Ui("pause", canvas, active: false);
        var revive = Ui("revive", canvas, active: false);
        var counting = Ui("results", canvas, active: false);
        MakeMain(main.transform);
        MakeGame(game.transform);
        MakeSettings(setting.transform);
        // Game.Show finds this node by the name "skinList" and reads its anchoredPosition.
        var content = Ui("skinList", skin.transform);
        Add<UI_Page_DrawWindowVertical>(skin, d => d.rtSkinPage = (RectTransform)content.transform);
        Add<UI_Page_Pause>(pause, p =>
        {
            p._back = Press("_back", pause.transform); p._continue = Press("_continue", pause.transform);
            p._restart = Press("_restart", pause.transform); p._extension = Press("_extension", pause.transform);
        });
        MakeRevive(revive.transform);
        MakeResults(counting.transform);
        Add<UI_Page>(Node("UI_Page", null), u =>
        {
            u.main = main.transform; u.game = game.transform; u.setting = setting.transform; u.skin = skin.transform;
            u.pause = pause.transform; u.revive = revive.transform; u.counting = counting.transform;
        });
    }

    void MakeMain(Transform page)
    {
        // The tips panel starts hidden while its icon shows. Buttons made inside tips stay out of
        // Game.Buttons until tips is shown.
        var tips = Ui("_tips", page, active: false);
        var icon = Ui("_tipsIcon", page);
        var iconImage = Picture(icon, "tipsIcon");
        Add<UI_Page_Main>(page.gameObject, m =>
        {
            m._playGame = Press("_playGame", page); m._setting = Press("_setting", page); m._mark = Press("_mark", page);
            m._extension = Press("_extension", page); m._theme = Press("_theme", page); m._noAds = Press("_noAds", page);
            m._replace = Press("_replace", tips.transform); m._close = Press("_close", tips.transform);
            m._tipsIcon = icon.transform; m._tips = tips.transform;
            m._images = Pictures("skinPicture", tips.transform, 2); m._names = Pictures("skinName", tips.transform, 2);
            m._imagesList = Art("daySkin", 6); m._namesList = Art("daySkinName", 6);
        });
        Add<Animation_MainPage_UI>(page.gameObject, a =>
        {
            // These Finds rely on the buttons that UI_Page_Main's wiring creates just above; this
            // component must be added after it.
            a._mark = (RectTransform)page.Find("_mark"); a._theme = (RectTransform)page.Find("_theme"); a._setting = (RectTransform)page.Find("_setting");
            a._markTarget = (RectTransform)Ui("markTarget", page, -200, -400).transform;
            a._themeTarget = (RectTransform)Ui("themeTarget", page, 200, -100).transform;
            a._settingTarget = (RectTransform)Ui("settingTarget", page, 200, -300).transform;
        });
        var ballPools = Ui("showerBalls", page, 0, 600);
        // The shower ball template lies under the prefab holder, with gravity scale 100.
        var ball = Ui("showerBall", prefabs);
        var ballImage = Picture(ball);
        Body(ball, 100);
        Add<Animation_MainPage_BallDeath>(ball, d => d.rectTransform = (RectTransform)ball.transform);
        Add<Animation_MainPage_BallSkin>(ball, s => s.sprite = ballImage);
        Add<Animation_MainPage_Ball>(page.gameObject, a =>
        {
            a.ball = ball.transform;
            // The limit sits 1200 below the shower pool, which is itself at y 600.
            a.limit = (RectTransform)Ui("limit", ballPools.transform, 0, -1200).transform;
            a.ballPools = ballPools.transform;
            a.ballIdles = Ui("idleShowerBalls", page).transform;
            a.skins = Art("showerBall", 2);
        });
        Add<Animation_MainPage_Tips>(icon, t => { t.sprite = iconImage; t.list = Art("tipsIcon", 4); });
    }

    void MakeGame(Transform page)
    {
        var beginner = Ui("_beginner", page, active: false);
        var beginnerImage = Picture(beginner, "beginner0");
        Add<UI_Page_Beginner>(beginner, b => { b._beginner = beginner.transform; b._image = beginnerImage; b._sprites = Art("beginner", 3); });
        var reward = Ui("_reward", page);
        var countDown = Ui("_countDown", page, active: false);
        Picture(countDown);
        Add<UI_Page_Game>(page.gameObject, g =>
        {
            g._pauseBtn = Press("_pauseBtn", page); g._rewardBtn = Press("_rewardBtn", reward.transform);
            g._reward = reward.transform; g._countDown = countDown.transform;
            g._bestDistance = Label("best", page); g._distance = Label("distance", page); g._ballNumber = Label("balls", page);
            g._beginner = beginner.transform;
            g.countDown1 = Art("countDown1_", 3); g.countDown2 = Art("countDown2_", 3);
            g.countDown3 = Art("countDown3_", 3); g.countDown4 = Art("countDown4_", 3);
        });
        var milestone = Ui("_break", page, active: false);
        Picture(milestone);
        Add<Animation_GamePage_Break>(page.gameObject, b => { b._break = milestone.transform; b._text = Label("milestoneText", milestone.transform); b.list = Art("milestone", 16); });
        var revived = Ui("_revive", page, active: false);
        Picture(revived, "revive");
        Add<Animation_GamePage_Revive>(page.gameObject, r => { r._revive = revived.transform; r._text = Label("revivedText", revived.transform); });
        // The flash image starts with alpha 0.
        var flash = Picture(Ui("flash", page));
        flash.color = new Color(1, 1, 1, 0);
        Add<Flash>(page.gameObject, f => f._image = flash);
    }

    void MakeSettings(Transform page)
    {
        Add<UI_Page_Setting>(page.gameObject, s =>
        {
            s._back = Press("_back", page); s._sounds = Press("_sounds", page); s._music = Press("_music", page);
            s._fBFollow = Press("_fBFollow", page); s._extension = Press("_extension", page);
            // Sounds and music both start marked on.
            s._soundsIsOn = true; s._musicIsOn = true;
            s._soundsImage = s._sounds.GetComponent<Image>(); s._musicImage = s._music.GetComponent<Image>();
            s._on = Art("on"); s._off = Art("off");
        });
    }

    void MakeRevive(Transform page)
    {
        Add<UI_Page_Revive>(page.gameObject, r =>
        {
            r._continue = Press("_continue", page); r._continueImage = r._continue.GetComponent<Image>();
            r._noThank = Press("_noThank", page);
            r._optimum = Label("best", page); r._score = Label("score", page);
            // The countdown picture comes with ten reviveCount sprites.
            r._countDown = Picture(Ui("_countDown", page)); r._countList = Art("reviveCount", 10);
        });
        Add<Animation_RevivePage_BackGround>(page.gameObject, a => a.imageList = Pictures("wipe", page, 2));
    }

    void MakeResults(Transform page)
    {
        // The results tips panel starts hidden, with its replace and close buttons inside.
        var tips = Ui("_tips", page, active: false);
        Add<UI_Page_Counting>(page.gameObject, c =>
        {
            c._revive = Press("_revive", page); c._reward = Press("_reward", page); c._back = Press("_back", page);
            c._fBShare = Press("_fBShare", page);
            c._replace = Press("_replace", tips.transform); c._close = Press("_close", tips.transform);
            c._optimum = Label("best", page); c._score = Label("score", page); c._ball = Label("balls", page);
            c._tips = tips.transform;
            c._images = Pictures("skinPicture", tips.transform, 3); c._names = Pictures("skinName", tips.transform, 3);
            c._imagesList = Art("gameSkin", 9); c._namesList = Art("gameSkinName", 9);
        });
        // The two wipe pictures are created after the counting page's buttons, so they come later
        // in sibling order.
        var wipes = Pictures("wipe", page, 2);
        Add<Animation_CountingPage_BackGround>(page.gameObject, a => { a.b1 = wipes[0]; a.b2 = wipes[1]; });
    }
}
