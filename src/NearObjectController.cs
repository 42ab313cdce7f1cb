/*
 * Every 0.2 seconds it collects the AI characters within radius of the area centre. While a fire
 * flag or the police flag is set, it makes each enabled character run through RunOnFire. Handling
 * a flag clears runOnFire or policeManActive, but only when characters were found, so a flag
 * raised with nobody nearby waits for the next scan.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

public class NearObjectController : MonoBehaviour
{
    public Transform areaCenterPoint;
    public float radius = 30;
    public List<AICharacterControl> nearObjects = new List<AICharacterControl>();

    Collider[] objects;
    StatusInGame status;
    public enum CharacterAction
    {
        Fighter,
        Runner,
        Shooter,
        PoliceManStatic,
        PoliceMan,
        Other

    };

    private void Start()
    {
        GlobalConstant.runOnFire = false;
        StartCoroutine(FindNearestObject());
    }
    public IEnumerator FindNearestObject()
    {
        while (true)
        {
            objects = Physics.OverlapSphere(areaCenterPoint.transform.position, radius);
            // OverlapSphere returns colliders; only those that carry an AICharacterControl are
            // kept, stored as that component.
            nearObjects = objects.Where(e => e.GetComponent<AICharacterControl>() != null).Select(d => d.GetComponent<AICharacterControl>()).ToList();
            nearObjects = nearObjects.Where(d => d != null).ToList();
          
            if (nearObjects.Count > 0)
            {
                if (GlobalConstant.runOnFire || GlobalConstant.isHumanFireOnCar)
                {
                    IsFire();
                }
                if(GlobalConstant.policeManActive)
                {
                    PoliceManFire();
                }
            }
            
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void IsFire()
    {
        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects [i].enabled)
            {
                nearObjects [i].RunOnFire();
                // Removing at i moves the next item into index i, so i steps back to reach it.
                nearObjects.RemoveAt (i);
                i--;

            }
        }
        // isHumanFireOnCar is not cleared here, so this pass repeats on every scan while it stays
        // true.
        GlobalConstant.runOnFire = false; 
    }
    public void PoliceManFire()
    {
        // Same pass as IsFire; disabled characters stay in the list.
        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects [i].enabled)
            {
                nearObjects [i].RunOnFire();
                nearObjects.RemoveAt (i);
                i--;

            }
        }
        GlobalConstant.policeManActive = false;
    }

}
