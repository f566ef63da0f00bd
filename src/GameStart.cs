/*
 * Controls the lifecycle of a round. Play sets the start flags, resets the background and the best
 * marker, and records whether the round continues an earlier one. The next Update then builds cups
 * and 100 balls once. Every frame, Defeated runs a 3-second countdown while the game reports
 * failure. The countdown resets when the game recovers and opens the revive page when it reaches
 * zero. The two GameRestart overloads either tear everything down or rebuild from a given cup
 * height.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
    public static GameStart instance;
    public bool isStart;
    float countDown;
    bool isOn;
    bool counting;
    // Use this for initialization
    void Awake() {
        instance = this;
        isStart = false;
        isOn = false;
        countDown = 3;
    }

    // Update is called once per frame
    void Update() {
        Defeated();
        // isOn makes setup run once: Play sets it and this block clears it, so cups and balls are
        // built a single time per Play.
        if (isStart && isOn) {
            UI_Page_Game.instance.CountDown(-1);
            CupsManager.instance.CupInitialize(transform);
            BallsManager.instance.BallInitialize(100, CupsManager.instance.CupCreatePos());
            // When Play was called with true, the score is left untouched.
            if (!counting) {
                DataBaseManager.instance.SetScore();
            }
            isOn = false;
        }
    }

    public void Play(bool c) {
        isStart = true;
        isOn = true;
        BackGroundManager.instance.BGInitialize();
        // BestInit receives the negation of the same flag that later decides whether SetScore
        // runs.
        BestManager.instance.BestInit(!c);
        counting = c;

    }

    public bool Playing() {
        if (isStart && !CupsManager.instance.isCreate && CupsManager.instance.CupGame() != null) {
            return true;
        }
        return false;
    }

    public void Defeated() {
        if (isStart && CupsManager.instance.CupGame() != null && !CupsManager.instance.isCreate) {
            if (DataBaseManager.instance.GameFail()) {
                // The shown value is truncated. For example, 2.7 displays 2, and 0.4 displays 0
                // just before the round ends.
                countDown -= Time.deltaTime;
                UI_Page_Game.instance.CountDown((int)countDown);
            }
            else {
                countDown = 3;
                UI_Page_Game.instance.CountDown(-1);
            }
        }
        // This check sits outside the isStart guard. Reaching zero clears isStart and restores 3,
        // so the revive page opens only once.
        if (countDown <= 0) {
            isStart = false;
            countDown = 3;
            UI_Page.instance.RevivePage();
        }
    }

    public void GameRestart() {
        isStart = false;
        BossManager.instance.Restart();
        DataBaseManager.instance.SetContinueTimes(1);
        CupsManager.instance.Restart();
        BallsManager.instance.Restart(false);
        ModelManager.instance.Restart();
        ObstacleManager.instance.Restart();
        CameraMove.instance.Restart();
        Animation_GamePage_Break.instance.Restart();
    }

    /// <summary>
    /// Unlike the other overload, this leaves the boss, camera, break animation and continue count
    /// alone, and rebuilds cups and models starting at cupY.
    /// </summary>
    public void GameRestart(float cupY) {
        CupsManager.instance.Restart(cupY);
        BallsManager.instance.Restart(true);
        ModelManager.instance.Restart(cupY);
        ObstacleManager.instance.Restart();
        isStart = false;
    }
    
}
