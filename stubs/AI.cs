// Stand-in for Unity's navigation (UnityEngine.AI), kept plain: every point counts as on the
// mesh, and an agent walks straight to its destination.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public bool hasPath;
        public bool isStopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop() { isStopped = true; }

        internal void Move(float dt)
        {
            if (destroyed || !hasPath || isStopped || !isActiveAndEnabled) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
        }
    }
}
