using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BirdAiContriller : MonoBehaviour
{

    // We need to use the NavMeshAgent.
    // UnityEngine.Ai must be included in order to access the NavMeshAgent.
    private UnityEngine.AI.NavMeshAgent navigator;

    // The navigator must have its own GameObject for us to be able to control its
    // transform
    private GameObject navigatorObject;



    public GameObject[] NewWaypoints;

    public GameObject WayPointsParent;

    public int nextWaypointPassRadius = 40;
    public int totalWaypointPassed;
    public bool ignoreWaypointNow;
    // The waypoint we're currently driving towards.
    public int currentWaypoint;
    public GameObject ParentObj;
    public static float SpeedOfBird;
    public static float TempForBirdSpeed;
    public GameObject BusObj;
    public GameObject[] Buses;
    public float SpeedForTheBird;

    void Start()
    {
        // SelectedBusNo is 1-based. An unset key reads 0 and gives index -1.
        BusObj = Buses[PlayerPrefs.GetInt("SelectedBusNo")-1].gameObject;
        // The route follows the child order under WayPointsParent.
        int waypointCount = WayPointsParent.transform.childCount;
        NewWaypoints = new GameObject[waypointCount];
        for (int i = 0; i < waypointCount;i++)
        {
            NewWaypoints[i] = WayPointsParent.transform.GetChild(i).gameObject;
        }
        // Instantiate() a new GameObject that holds the navigating nav mesh agent.
        navigatorObject = new GameObject("Navigator");

        // Parent it to this GameObject so that it moves along with our platform.
        navigatorObject.transform.parent = transform;

        // Make sure that it's in the right position.
        navigatorObject.transform.localPosition = Vector3.zero;


        // Add the NavAgent component to the new Navigator GameObject instance we created.
        navigatorObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
        navigatorObject.GetComponent<UnityEngine.AI.NavMeshAgent>().radius = 1;
        navigatorObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
        navigatorObject.GetComponent<UnityEngine.AI.NavMeshAgent>().height = 1;
        navigatorObject.GetComponent<UnityEngine.AI.NavMeshAgent>().avoidancePriority = 99;

        // Grab a reference to the navigator's NavMeshAgent component that was added.
        navigator = navigatorObject.GetComponent<UnityEngine.AI.NavMeshAgent>();

    }
    void Update()
    {
        // Unity's null check also catches a destroyed bus, which is then fetched again.
        if(BusObj==null)
        {
            BusObj = Buses[PlayerPrefs.GetInt("SelectedBusNo") - 1].gameObject;
        }
       // The agent is pinned to ParentObj every frame, so it never moves along its own path.
       navigator.transform.position = new Vector3(ParentObj.transform.position.x, ParentObj.transform.position.y, ParentObj.transform.position.z);
    }
    void FixedUpdate()
    {
        // Past the last waypoint the bird stays where it is.
        if (currentWaypoint >= NewWaypoints.Length)
        {
            return;
        }

        // Convert the current waypoint's location into our platform's local space, at our own height.
        // This allows us to find how far away it is from our platform, in local space.
        Vector3 localDeltaForward = transform.InverseTransformPoint(new Vector3(NewWaypoints[currentWaypoint].transform.position.x,transform.position.y,NewWaypoints[currentWaypoint].transform.position.z));

        float turn = Mathf.Clamp(transform.InverseTransformDirection(navigator.desiredVelocity).x * 1.5f, -1, 1);
        // Speed is in units per second. For example, 2 * 5 gives 10.
        TempForBirdSpeed = SpeedOfBird * SpeedForTheBird;
        // Within nextWaypointPassRadius (default 40), the bird turns to the waypoint's yaw and
        // targets the next one. With a 0.02 s fixed step, the Slerp factor is 1, a full snap.
        if (localDeltaForward.magnitude < nextWaypointPassRadius)
        {
            float rotationTarget = NewWaypoints[currentWaypoint].transform.localEulerAngles.y;

            Quaternion rotationNow = Quaternion.Euler(0f, NewWaypoints[currentWaypoint].transform.localEulerAngles.y, 0f);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationNow, Time.deltaTime * 50);
            currentWaypoint++;
            
              totalWaypointPassed++;
        
        }
        // The bird only advances while the bus is within 15 units, so it waits for the player.
        if(currentWaypoint < NewWaypoints.Length && Vector3.Distance(BusObj.transform.position,transform.position)<15)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(NewWaypoints[currentWaypoint].transform.position.x, transform.position.y, NewWaypoints[currentWaypoint].transform.position.z), Time.deltaTime * (TempForBirdSpeed));
        }
    }

}
