// Stand-in for Unity's navigation (UnityEngine.AI), kept plain: the levels are flat and their
// mesh is the ground (the collider tagged Terrain), and an agent walks straight to its
// destination along it.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Ignores maxDistance and areaMask and always returns true, even when no Terrain is hit,
        /// unlike Unity, which returns false when no navmesh point lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            Vector3 above = new Vector3(sourcePosition.x, 1000, sourcePosition.z);
            float distance;
            Vector3 normal;
            foreach (Collider c in Engine.Colliders)
            {
                if (c.Live && c.tag == "Terrain" && c.Raycast(above, -Vector3.up, out distance, out normal))
                    hit.position = new Vector3(above.x, above.y - distance, above.z);
            }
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
            Vector3 position = transform.position;
            Vector3 target = new Vector3(destination.x, position.y, destination.z);
            NavMeshHit ground;
            NavMesh.SamplePosition(Vector3.MoveTowards(position, target, speed * dt), out ground, 0, -1);
            transform.position = ground.position;
        }
    }
}
