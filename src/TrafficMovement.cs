using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Moves a NavMesh agent between random targets and halts it while it is near the Truck-tagged
/// object.
/// </summary>
public class TrafficMovement : MonoBehaviour
{
    public GameObject truckObj;
    public GameObject Source;
    private float distance, newDistance, truckDistance;
    private NavMeshAgent agent;
    public Transform[] target;
    bool setDest;
    int targetIndex;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Int Random.Range excludes the upper bound, so targetIndex is always an index into target.
        targetIndex = Random.Range(0, target.Length);
        truckObj = GameObject.FindGameObjectWithTag("Truck");
    }

    // Update is called once per frame
    void Update()
    {
        newDistance = Vector3.Distance(target[targetIndex].position, Source.transform.position);
        
        // The distance is measured from Source, not from this object. Within 3 units, a new random
        // target is chosen, and it may be the same one.
        if(newDistance <= 3.0f)
        {
            setDest = true;
            SetNewDestination();
        }
        else
        {
            agent.SetDestination(target[targetIndex].transform.position);
            agent.speed = 10.0f;
        }
        // This check runs after the one above, so within 20 units of the truck the stop overrides
        // whatever destination was just set.
        truckDistance = Vector3.Distance(this.transform.position, truckObj.transform.position);
        if (truckDistance <= 20.0f)
        {
            agent.Stop();
        }
        else
        {
            agent.isStopped = false;
            agent.SetDestination(target[targetIndex].transform.position);
            agent.speed = 10.0f;
        }
    }
    void SetNewDestination()
    {
        targetIndex = Random.Range(0, target.Length);
    }
}
