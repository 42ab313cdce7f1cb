using UnityEngine;

/// <summary>
/// On the player: turns the arrow toward the next guide point and shows the pizza bag.
/// </summary>
public class ArrowManager : MonoBehaviour
{
    public Transform target;
    public GameObject arrow;
    public GameObject bag;

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            arrow.transform.LookAt(target);
        }
    }

    public void BagOn()
    {
        bag.SetActive(true);
    }
}
