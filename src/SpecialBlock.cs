/*
 * Holds a special block's type and hands its hit to SpecialManager. isOn makes Effect fire once,
 * except for suoxiao, which resets it so the block can be hit again while num counts down.
 */
using UnityEngine;

public class SpecialBlock : MonoBehaviour {
    public SpecialManager.type type;
    public bool isOn;
    public int num;
	// Use this for initialization
	void Start () {
        isOn = false;
        num = 3;
        if(type == SpecialManager.type.wenhao)
        {
            // Random.Range(1, 3) yields 1 or 2, which in the enum order are baozha and xiaochu.
            type = (SpecialManager.type)Random.Range(1, 3);
        }
    }

    // Update is called once per frame
    void Update () {

	}

    public void Effect()
    {
        if (!isOn)
        {
            isOn = true;
            switch (type)
            {
                case SpecialManager.type.baozha:
                    SpecialManager.instance.Boom(transform);
                    break;
                case SpecialManager.type.xiaochu:
                    SpecialManager.instance.Eliminate(transform);
                    break;
                case SpecialManager.type.suoxiao:
                    // num is passed by reference and goes from 3 to 2 to 1; the hit at 1 destroys
                    // the block.
                    SpecialManager.instance.Reduce(transform, ref num);
                    isOn = false;
                    break;
                default:
                    break;
            }
        }     
    }
}
