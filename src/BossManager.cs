/*
 * A helper finger that, once the score passes a randomly chosen threshold, glides to a brick
 * picked by ModelManager, loops a hover animation over it, and after two seconds there plays a tap
 * animation and removes the brick the same way a player tap does. Update checks the threshold and,
 * every frame, calls ShowFinger while IsShow is set and HideFinger otherwise. ShowFinger hands
 * over to FingerAnim once hovering has lasted two seconds, and FingerAnim clears IsShow when its
 * frames run out. HideFinger moves the finger aside and, once IfRender.instance.isRender is false,
 * parks it above the top border and sets IsReached, which arms the next threshold.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossManager : MonoBehaviour
{
    public static BossManager instance;
    Transform target;
    private float smoothTime = 0.5f;
    private Vector3 velocity = Vector3.zero;
    float cd;
    float cd2;
    float cd1;
    public Transform finger;
    public SpriteRenderer fingerSprite;
    public List<Sprite> fingerAnimation;
    public List<Sprite> fingerAnimation2;
    int num;
    int num2;
    public bool IsShow;
    public int preNum;
    public int minNum;
    public int maxNum;
    int stage;
    public bool IsReached;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
       
        cd = 0;
        cd1 = 0;
        cd2 = 0;
        // Each trigger shifts the threshold window up by this amount: the first threshold is drawn
        // from [30, 60), the next from [60, 90), and so on.
        stage = 30;
        minNum = 30;
        maxNum = 60;
        // Random.Range with int arguments excludes the maximum, so preNum is 30 to 59 here.
        preNum = Random.Range(minNum,maxNum);
    }

    // Update is called once per frame
    void Update()
    {
        // The score alone is not enough: a new target is only taken when IsReached shows that the
        // finger was parked off-screen after its previous run.
        if (DataBaseManager.instance.score > preNum&& GameStart.instance.Playing())
        {
            if (IsReached)
            {
                target = ModelManager.instance.SelectionBlock();
                IsShow = true;
                minNum += stage;
                maxNum += stage;
                preNum = Random.Range(minNum, maxNum);
            }
            // Cleared on every frame above the threshold, so nothing fires again until HideFinger
            // parks the finger and sets it back.
            IsReached = false;
        }
        if (IsShow)
        {
            ShowFinger();
        }       
        if(!IsShow)
        {
            HideFinger();
        }
    }

    private void FingerAnim()
    {
        if (fingerAnimation.Count > 0)
        {
            if (fingerAnimation.Count > num)
            {
                cd += Time.deltaTime;
                // At most one tap frame advances per Update, so the animation can never run faster
                // than the frame rate allows.
                if (cd > 0.02f)
                {
                    cd = 0;
                    fingerSprite.sprite = fingerAnimation[num];
                    num++;
                }
            }
            else
            {
                AudioManager.instance.ChangeMusic(AudioManager.Music.Brick);
                EffectManager.instance.EffectEnable(target.transform);
                // When the brick's parent holds exactly two children, the whole parent goes
                // through ModelManager.DestroyModel instead of only this brick, matching the
                // player tap handling.
                if (target.parent.childCount == 2)
                {
                    ModelManager.instance.DestroyModel(target.parent);
                }
                else
                {
                    Destroy(target.gameObject);
                }
                IsShow = false;
            }
        }
    }

    public void ShowFinger()
    {
        if(target == null)
        {
            IsShow = false;
            return;
        }
        // velocity is kept across frames by ref, as SmoothDamp needs, so the finger eases in over
        // about smoothTime seconds instead of jumping.
        finger.position = Vector3.SmoothDamp(finger.position, target.position, ref velocity, smoothTime);
        if (Vector3.Distance(finger.position, target.position) < 0.1f)
        {
            // Hover time builds up only while the finger is within 0.1 units of the target, and it
            // is reset to zero only in HideFinger.
            cd2 += Time.deltaTime;
            if(cd2 > 2)
            {
                // From here on, FingerAnim runs every frame in place of the hover loop below,
                // until it clears IsShow.
                FingerAnim();
                return;
            }
         
        }

        if(fingerAnimation2.Count > 0)
        {
            if (fingerAnimation2.Count > num2)
            {
                cd1 += Time.deltaTime;
                if (cd1 > 0.04f)
                {
                    cd1 = 0;
                    fingerSprite.sprite = fingerAnimation2[num2];
                    num2++;
                }
            }
            else
            {
                // Reaching the end restarts the hover loop, so frame 0 is shown on the next tick.
                num2 = 0;
            }
            
        }
      
    }

    public void HideFinger()
    {
        // Resets the tap animation and the hover time so the next show starts from its first frame.
        fingerSprite.sprite = fingerAnimation[0];
        num = 0;
        cd2 = 0;
        // While the finger still renders, it slides right at 5 units per second. Once it stops
        // rendering, it is moved above the top border and marked as ready for the next trigger.
        if (IfRender.instance.isRender)
        {
            finger.Translate(Vector3.right * Time.deltaTime*5);            
        }
        if(!IfRender.instance.isRender)
        {
            finger.position = new Vector3(0,DataBaseManager.instance.topBorder+5,0);
            IsReached = true;
        }
       
    }

    public void Restart()
    {
        // Only the window is reset; stage keeps its value, and the next threshold is again drawn
        // from 30 to 59.
        minNum = 30;
        maxNum = 60;
        preNum = Random.Range(minNum, maxNum);
    }
}
