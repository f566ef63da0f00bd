/*
 * Shared game state. It holds the screen borders, which are recomputed from the main camera in
 * Awake and every frame; the life counter; the score; the number of continues; and the cup height,
 * cupY. The other managers read and update these values through the static instance.
 */
using UnityEngine;

public class DataBaseManager : MonoBehaviour
{
    public static DataBaseManager instance;
    //边界
    [HideInInspector]
    public float leftBorder;
    [HideInInspector]
    public float rightBorder;
    [HideInInspector]
    public float topBorder;
    [HideInInspector]
    public float downBorder;
    //屏幕尺寸
    float width;
    /// <summary>
    /// Vertical world size of the view, from downBorder to topBorder.
    /// </summary>
    public float height;
    //游戏失败时血量
    public const int failNum = 30;
    //游戏血量
    private int life;
    //游戏得分
    public int score;
    //游戏连续机会
    public int continueTimes;
    public float cupY;
    void Awake()
    {
        instance = this;
        SetBasicValues();
    }

    public bool AddLife()
    {
        life++;
        return true;
    }

    public bool SubtractLife()
    {
        // Life never drops below 0, however many subtractions arrive.
        life--;
        if (life < 0)
        {
            life = 0;
        }
        return true;
    }

    public int GetLife()
    {
        return life;
    }

    public int GetScore()
    {
        return score;
    }

    public void SetScore(int s)
    {
        // The score only rises. For example, passing 4 when the score is 7 leaves 7; only the
        // parameterless overload resets it to 0.
        if (s > score)
        {
            score = s;
        }
    }

    public void SetScore()
    {
        score = 0;
    }

    public int GetContinueTimes()
    {
        return continueTimes;
    }

    public void SetContinueTimes(int c)
    {
        continueTimes = c;
    }

    public bool GameFail()
    {
        // The game counts as lost only when life is under failNum and something has been scored.
        // For example, life 12 with score 0 is not a loss.
        if(life < failNum && score > 0)
            return true;
        else
            return false;
    }

    void SetBasicValues()
    {
        // Viewport (1,1) at the camera's depth gives the top-right world corner. The left and
        // bottom borders mirror it around the camera position. For example, with the camera at
        // (0,0,-10) and the corner at (3,5), the borders are -3 and 3 horizontally and -5 and 5
        // vertically, so width is 6 and height is 10.
        var point = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Mathf.Abs(Camera.main.transform.position.z)));
        leftBorder = Camera.main.transform.position.x - (point.x - Camera.main.transform.position.x);
        rightBorder = point.x;
        topBorder = point.y;
        downBorder = Camera.main.transform.position.y - (point.y - Camera.main.transform.position.y);
        width = rightBorder - leftBorder;
        height = topBorder - downBorder;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Each game starts with one continue.
        continueTimes = 1;
    }

    // Update is called once per frame
    void Update()
    {
        //获得边界及屏幕的大小
        SetBasicValues();
    }
}
