/*
 * Spawns the game cup from the equipped glass skin and hands it out to other managers. CupGame
 * returns the live instance, Cup returns the chosen prefab, and CupCreatePos returns a child named
 * "createPos". CupInitialize instantiates the cup under gamebody at height oldY and sets isCreate.
 * Update then clears isCreate once BallsManager reports zero balls. Restart(y) records y so that
 * the next CupInitialize spawns at that height, after which oldY falls back to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class CupsManager : MonoBehaviour
{
    public static CupsManager instance;
    public List<Transform> cups;
    public Transform cup;
    public Transform cupGame;
    //判断水杯是否生成
    public bool isCreate;
    public int type;
    public float oldY;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        isCreate = false;
        oldY = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (cupGame != null&&isCreate)
        {
            CreateEnd();
        }
    }

    public Transform Cup()
    {
        if (cup != null)
        {
            return cup;
        }
        return null;
    }

    public Transform CupGame()
    {
        if (cupGame != null)
        {
            return cupGame;
        }
        return null;
    }

    public Transform CupCreatePos()
    {
        if (cupGame != null)
        {
            // The live instance is preferred; the prefab's child is the fallback before any cup
            // has spawned.
            return cupGame.Find("createPos");
        }
        else if(cup != null)
        {
            return cup.Find("createPos");
        }
        return null;
    }

    public bool CupInitialize(Transform gamebody)
    {
        type = DateCacheManager.instance.GetSkinType(DateCacheManager.instance._glassSkin);
        // GetSkinType yields 0 to 3, so cups needs an entry for every skin that can be equipped.
        cup = cups[type];
        if (cup == null)
        {
            return false;
        }
        // The cup is placed at z 1, at the height kept from Restart(y), or 0.
        Transform cupObj = Instantiate(cup,new Vector3(0,oldY,1),cup.rotation);
        oldY = 0;
        cupObj.SetParent(gamebody);
        cupGame = cupObj;
        isCreate = true;
        return true;
    }

    public void Restart()
    {
        if (cupGame != null)
        {
            // Destroy takes effect at the end of the frame; after that, Unity's equality check
            // makes cupGame compare equal to null.
            Destroy(cupGame.gameObject);
        }
    }

    public void Restart(float y)
    {
        if (cupGame != null)
        {
            oldY = y;
            Destroy(cupGame.gameObject);
        }
    }

    public void CreateEnd()
    {
        // isCreate stays set from spawn until the ball count reaches zero.
        if(BallsManager.instance.ballNum == 0)
        {
            isCreate = false;
        }
    }
}
