/*
 * Builds the level as a chain of random prefab segments while a round is running. When the camera
 * goes below the last segment, Update instantiates another at modelNextPos. It then moves
 * modelNextPos to that segment's "bottom" child and asks ObstacleManager for an obstacle pair
 * midway between the two. The shared score decides which prefabs can appear. Restart destroys all
 * segments and restarts the chain at the origin or at a given height. SelectionBlock picks a
 * segment child that lies between downBorder and the cup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelManager : MonoBehaviour {
    public static ModelManager instance;
    public List<Transform> models;
    public Transform modelPools;
    /// <summary>
    /// This is the spawn point of the next segment. It is set to the previous segment's bottom
    /// child, so segments join end to end.
    /// </summary>
    public Vector3 modelNextPos;
    public List<Transform> modelpools;
    const float firstPos = 0;
	// Use this for initialization
	void Awake () {
        instance = this;
    }

    void Start()
    {
        modelNextPos = new Vector3(0, 0, 0);
        modelpools = new List<Transform>();
    }

    void Update()
    {
        if (IsCreateModel())
        {
            CreateModel();
        }
    }

    public bool CreateModel()
    {
        if(models != null)
        {
            Transform model = Instantiate(RandomModel(), modelNextPos, Quaternion.identity);
            Transform bottom = model.Find("bottom");
            modelNextPos = bottom.position;
            // For example, a segment at y 0 whose bottom sits at -8 gets obstacles at y -4, and
            // the next segment starts at -8.
            float y = (model.position.y + bottom.position.y) / 2;
            
            ObstacleManager.instance.CreateObstacle(y);
            model.SetParent(modelPools);
            modelpools.Add(model);
        }
        return true;
    }

    /// <summary>
    /// Below 50, indices 0 to 3 are used; below 150, indices 4 to 13; otherwise, index 10 up to the
    /// last. The integer upper bound is excluded, so models needs at least 14 entries.
    /// </summary>
    public Transform RandomModel()
    {
        if (DataBaseManager.instance.score < 50)
        {
            return models[Random.Range(0, 4)];
        }
        if(DataBaseManager.instance.score < 150)
        {
            return models[Random.Range(4, 14)];
        }
        return models[Random.Range(10, models.Count)];
    }

    public Transform BottomModel()
    {
        if (modelpools.Count > 0)
        {
            // The newest segment is the last one added.
            return modelpools[modelpools.Count - 1];
        }
        return null;
    }

    public bool IsCreateModel()
    {
        if (!GameStart.instance.isStart)
        {
            return false;
        }
        Transform bottom = BottomModel();
        // A segment is added when none exists or when the camera is below the last one's origin.
        // That gives at most one new segment per frame.
        if (bottom == null || Camera.main.transform.position.y < bottom.position.y)
        {
            return true;
        }
        return false;
    }

    public void DestroyModel(Transform t)
    {
        // t must be listed; a missing transform gives IndexOf -1 and RemoveAt throws.
        modelpools.RemoveAt(modelpools.IndexOf(t));
        Destroy(t.gameObject);
    }

    public void Restart()
    {
        foreach (var model in modelpools)
        {
            // Unity objects that were already destroyed compare equal to null, so they are
            // skipped.
            if (model != null)
            {
                Destroy(model.gameObject);
            }
        }
        modelpools = new List<Transform>();
        modelNextPos = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// This does the same teardown, but the chain restarts at height y instead of the origin.
    /// </summary>
    public void Restart(float y)
    {
        foreach (var model in modelpools)
        {
            if (model != null)
            {
                Destroy(model.gameObject);
            }
        }
        modelpools = new List<Transform>();
        modelNextPos = new Vector3(0, y, 0);
    }

    /// <summary>
    /// Picks a random block that lies below the cup and above downBorder. Child 0 is skipped, and
    /// the search starts over with the first segment holding such a block; null if none holds one.
    /// </summary>
    public Transform SelectionBlock()
    {
        if (modelpools.Count > 0)
        {
            Transform block = null;
            while (true)
            {
                int index = 0;
                bool found = false;
                while (true)
                {
                    // Child 0 is never tested. The scan stops at the first segment that has any
                    // child strictly between downBorder and the cup's y.
                    for (int i = 1; i < modelpools[index].childCount; i++)
                    {
                        if (modelpools[index].GetChild(i).position.y < CupsManager.instance.CupGame().position.y)
                        {
                            if (modelpools[index].GetChild(i).position.y > DataBaseManager.instance.downBorder)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                    index++;
                    if (index >= modelpools.Count)
                    {
                        return null;
                    }
                }
                // A random draw may land on a child that fails the test. For example, with
                // children 1 to 4 where only child 3 qualifies, each draw has a one in four
                // chance, and the loops repeat until child 3 comes up.
                block = modelpools[index].GetChild(Random.Range(1, modelpools[index].childCount));
                if (block.position.y < CupsManager.instance.CupGame().position.y)
                {
                    if (block.position.y > DataBaseManager.instance.downBorder)
                    {
                        return block;
                    }
                }
            }
        }
        return null;
    }
}
