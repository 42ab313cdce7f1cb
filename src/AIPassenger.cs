using UnityEngine;

/// <summary>
/// Enabled by a passenger point: while passengerInCar is set the passenger walks to the door point
/// and takes the seat; on a drop it leaves the car at the door point. Then it disables itself.
/// </summary>
public class AIPassenger : MonoBehaviour
{
    public Transform doorPoint;
    public Transform sitPoint;
    public GameObject triggerHandle;

    // Update is called once per frame
    void Update()
    {
        transform.position = doorPoint.position;
        if (GlobalConstant.passengerInCar)
        {
            transform.position = sitPoint.position;
        }
        enabled = false;
    }
}
