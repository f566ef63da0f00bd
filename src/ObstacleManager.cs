/*
 * Spawns obstacle pairs at heights requested by ModelManager, with the left prefab at leftBorder
 * and the right prefab at rightBorder. Every pair is tracked under obstaclePools so Restart can
 * destroy them. ObstacleSkin returns the sprite for the current background skin type from the
 * cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleManager : MonoBehaviour {
    public static ObstacleManager instance;
    public Transform leftObstacle;
    public Transform rightObstacle;
    List<Transform> obstaclesPools;
    public Transform obstaclePools;
    public List<Sprite> skins;
    // Use this for initialization
    void Awake () {
        instance = this;
    }

	void Start () {
        obstaclesPools = new List<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public bool CreateObstacle(float y)
    {
        // Both prefabs must be assigned; otherwise nothing is created, though true is still
        // returned.
        if(leftObstacle != null && rightObstacle != null)
        {
            Transform left = Instantiate(leftObstacle, new Vector3(DataBaseManager.instance.leftBorder, y, 0), Quaternion.identity);
            Transform right = Instantiate(rightObstacle, new Vector3(DataBaseManager.instance.rightBorder, y, 0), Quaternion.identity);
            left.SetParent(obstaclePools);
            right.SetParent(obstaclePools);
            obstaclesPools.Add(left);
            obstaclesPools.Add(right);
        }
        return true;
    }

    public Sprite ObstacleSkin()
    {
        if (skins != null)
        {
            // The skin type is used directly as an index, so skins needs an entry for each type
            // the cache can report.
            return skins[DateCacheManager.instance.GetSkinType(DateCacheManager.instance._backgroundSkin)];
        }
        return null;
    }

    public void DestroyObstacle(Transform t)
    {
        // This only drops the list entry; the object itself is not destroyed here.
        obstaclesPools.RemoveAt(obstaclesPools.IndexOf(t));
    }

    public void Restart()
    {
        foreach (var obstacle in obstaclesPools)
        {
            // Obstacles that already destroyed themselves compare equal to null and are skipped.
            if (obstacle != null)
            {
                Destroy(obstacle.gameObject);
            }
        }
        obstaclesPools = new List<Transform>();
    }
}
