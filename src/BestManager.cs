using UnityEngine;

/// <summary>
/// On a new run, hands the run just finished to DateCacheManager and puts the best-depth marker at
/// the deepest the cup has been. A revive leaves both alone.
/// </summary>
public class BestManager : MonoBehaviour
{
    public static BestManager instance;
    public Transform best;

    void Awake()
    {
        instance = this;
    }

    public void BestInit(bool isNew)
    {
        if (!isNew)
        {
            return;
        }
        DateCacheManager.instance.AddBestScore(DataBaseManager.instance.GetScore());
        DateCacheManager.instance.UpdateBest();
        DateCacheManager.instance.AddGameTimes();
        best.position = new Vector3(best.position.x, DateCacheManager.instance._bestY, best.position.z);
    }
}
