using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A pedestrian that runs away to a random NavMesh point when told to.
/// </summary>
public class AICharacterControl : MonoBehaviour
{
    private const float runRadius = 20f;

    public void RunOnFire()
    {
        GetComponent<Animator>().SetBool("isRun", true);
        NavMeshHit hit;
        if (NavMesh.SamplePosition(transform.position + Random.insideUnitSphere * runRadius, out hit, runRadius, 1))
        {
            GetComponent<NavMeshAgent>().SetDestination(hit.position);
        }
    }
}
