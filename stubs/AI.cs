// Stand-in for Unity's navigation (namespace UnityEngine.AI): no navigation mesh; an agent that is
// not stopped walks straight to its destination at its speed, each frame.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return going = true;
        }

        public void Stop() => isStopped = true;

        void Update()
        {
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (isStopped || !going || way.magnitude == 0) return;
            transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
        }
    }
}
