using UnityEngine;

/// <summary>
/// Once tripped, it moves 1.5 units along its local back axis, spawns the door prefab there and
/// destroys itself. Because it is destroyed, this runs only once.
/// </summary>
public class Door_handler : MonoBehaviour {
    public GameObject door;
    public bool tripped;

    // Use this for initialization
    void Start()
    {}

    // Update is called once per frame
    void Update ()
    {
        if (tripped)
        {
            transform.Translate(Vector3.back * 1.5f);
            Instantiate(door, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
