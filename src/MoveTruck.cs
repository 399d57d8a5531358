/*
 * Drives a NavMeshAgent toward the first waypoint and then toward the second, keeping its progress
 * in a small state number checked every frame.
 */
using UnityEngine;
using UnityEngine.AI;


public class MoveTruck : MonoBehaviour {
    private NavMeshAgent nav;
    private int pointNo;
    public Transform Move1_1, Move1_2;
   

    void Start()
    {
        nav = GetComponent<NavMeshAgent>();
        pointNo = 1;
    }

    void Update()
    {
       
       
        if(pointNo == 1)
        {
            // The destination is set again every frame while in this state, so a moving waypoint
            // keeps being followed.
            nav.SetDestination(Move1_1.position);
            // Arrival needs both conditions: being within the agent's stopping distance, and
            // either having no path left or having come to a full stop.
            if (Vector3.Distance(nav.destination, nav.transform.position) <= nav.stoppingDistance)
            {
                if (!nav.hasPath || nav.velocity.sqrMagnitude == 0f)
                {

                    pointNo = 2;
                    

                }
            }
        }
        else if (pointNo == 2)
        {
            // In state 2 the agent keeps heading to the second waypoint, and the state stays 2
            // after it arrives.
            nav.SetDestination(Move1_2.position);
            if (Vector3.Distance(nav.destination, nav.transform.position) <= nav.stoppingDistance)
            {
                if (!nav.hasPath || nav.velocity.sqrMagnitude == 0f)
                {

                    pointNo = 2;


                }
            }
        }
    }
  
}
