// Stands in for Unity's UnityEngine.AI: there is no baked navigation mesh, so the agent walks
// straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        const float speed = 3.5f; // Unity's default agent speed
        bool moving;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return moving = true;
        }

        void Update()
        {
            if (!moving) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            moving = transform.position != destination;
        }
    }
}
