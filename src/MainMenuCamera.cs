/*
 * Glides the camera toward the target transform's position and rotation, covering a
 * deltaTime-times-speed share of the remaining gap each frame.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
    public Transform target;
    private Quaternion targetlook;
    public float distance;
    private Vector3 destination;
    private Vector3 projection;
    public float speed = 1f;
    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // At 60 frames per second and speed 1, each frame covers about a sixtieth of the remaining
        // distance.
        transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
        transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime * speed);
    }
}
