/*
 * Four edge colliders that StartUp switches on together and Close switches off together. At Start,
 * the left and right colliders are placed just inside the screen borders computed by
 * DataBaseManager.
 */
using UnityEngine;

public class CameraCollider : MonoBehaviour
{
    public static CameraCollider instance;
    public Transform topCollider;
    public Transform bottomCollider;
    public Transform leftCollider;
    public Transform rightCollider;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Info();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void StartUp()
    {
        topCollider.gameObject.SetActive(true);
        bottomCollider.gameObject.SetActive(true);
        leftCollider.gameObject.SetActive(true);
        rightCollider.gameObject.SetActive(true);
    }

    public void Close()
    {
        topCollider.gameObject.SetActive(false);
        bottomCollider.gameObject.SetActive(false);
        leftCollider.gameObject.SetActive(false);
        rightCollider.gameObject.SetActive(false);
    }

    void Info()
    {
        // Each side collider sits 0.1 units inside its border at y 0. The borders already exist
        // here because DataBaseManager computes them in Awake, which runs before any Start.
        leftCollider.position = new Vector3(DataBaseManager.instance.leftBorder+0.1f,0,0);
        rightCollider.position = new Vector3(DataBaseManager.instance.rightBorder-0.1f, 0, 0);
    }
}
