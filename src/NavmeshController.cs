/*
 * Makes an NPC wander the NavMesh between random points. When the player's attacking body part
 * hits it during an attack, it heads for the player with the attack animation on.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavmeshController : MonoBehaviour {

    NavMeshAgent agent;
    Animator h_animator;
    Transform player;
    bool isAttack;
	// Use this for initialization
	void Start () {
        
        h_animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // At start the agent has no path yet, so it gets a random point within 10 units.
        if (agent.desiredVelocity.magnitude < 0.1f)
        {
            // use this random position to set a new target position
            agent.SetDestination(RandomNavmeshLocation(10));
        }

    }
	
	// Update is called once per frame
	void Update () {

        if (agent.enabled)
        {
            // remainingDistance is not meaningful while a path is being computed, so the frame is
            // skipped.
            if (agent.pathPending)
            {
                return;
            }
            // On reaching its destination it takes a new random one.
            if (agent.remainingDistance < 0.5f)
            {
                agent.SetDestination(RandomNavmeshLocation(20));
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fightingOrgan" && GlobalConstant.isAttack)
        {
            print("KickHit");
            // The destination is the player's position at the moment of the hit and is not updated
            // afterwards here.
            agent.SetDestination(player.transform.position);
            isAttack = true;
            AttackAnimControl(isAttack);
        }
    }
    void AttackAnimControl(bool h_attack)
    {
        h_animator.SetBool("isAttack", h_attack);
        h_animator.SetBool("isRun",!h_attack);
    }
    /// <summary>
    /// Picks a random point inside a sphere of the given radius around the NPC and snaps it to the
    /// nearest NavMesh position within that radius, limited to area mask 1. If sampling fails it
    /// returns Vector3.zero, the world origin.
    /// </summary>
    public Vector3 RandomNavmeshLocation(float radius)
    {
        Vector3 randomDirection = Random.insideUnitSphere * radius;
        randomDirection += transform.position;
        NavMeshHit hit;
        Vector3 finalPosition = Vector3.zero;
        if (NavMesh.SamplePosition(randomDirection, out hit, radius, 1))
        {
            finalPosition = hit.position;
        }
        return finalPosition;
    }
}
