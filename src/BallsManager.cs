using UnityEngine;

/// <summary>
/// Keeps the balls of the run: ballNum balls still to drop fall at the cup's createPos, one a frame.
/// </summary>
public class BallsManager : MonoBehaviour
{
    public static BallsManager instance;
    public Transform ball;
    public Transform ballPools;
    public int ballNum;
    Transform createPos;
    int reward;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (ballNum > 0 && createPos != null)
        {
            Transform b = Instantiate(ball, createPos.position, ball.rotation);
            b.SetParent(ballPools);
            ballNum--;
        }
    }

    public void BallInitialize(int num, Transform pos)
    {
        // Reward balls from the results page drop with the next run's balls.
        ballNum += num + reward;
        reward = 0;
        createPos = pos;
    }

    /// <summary>
    /// Takes away every ball of the run; reward balls wait for the next BallInitialize.
    /// </summary>
    public void Restart(bool revive)
    {
        for (int i = 0; i < ballPools.childCount; i++)
        {
            Destroy(ballPools.GetChild(i).gameObject);
        }
        ballNum = 0;
    }

    public void BallReward()
    {
        reward += 15;
    }
}
