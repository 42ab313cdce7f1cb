using UnityEngine;

public class MoveBetweenPoints : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.1 units along local x every frame, so the speed depends on the frame rate.
        transform.Translate(Vector2.right * 0.1f);
        if (transform.position.x <= 4f)
        {
            transform.Translate(-Vector2.right * 0.1f);

        }
        if (transform.position.x <= -4f)
        {
            transform.Translate(Vector2.right * 0.1f);
        }
    }
}
