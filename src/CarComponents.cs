/*
 * Holds a car's weaponBoxes object and its door2nd, sitPoint2 and handleTrigger2 references.
 */
using UnityEngine;

public class CarComponents : MonoBehaviour
{
    public GameObject weaponBoxes;
    public Transform door2nd;
    public Transform sitPoint2;
    public GameObject handleTrigger2;
}
