// Stand-in for Unity's UI, timeline and navigation modules (not rebuilt): only the members the
// scripts call. Navigation knows one flat walkable ground at height 0.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public bool paused;
        public void Pause() { paused = true; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public bool pathPending;
        public Vector3 desiredVelocity;
        /// <summary>Straight-line distance to the destination; the stand-in's agents do not walk.</summary>
        public float remainingDistance { get { return (destination - transform.position).magnitude; } }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>The ground point under sourcePosition, found when the ground is within maxDistance.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
            return Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }
}
