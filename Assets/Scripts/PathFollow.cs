/*
 * Moves this object toward the children of path one at a time, at speed units per second, and can
 * turn it to face its current target. Start hides the Renderer of each child, so the waypoints
 * stay invisible while they are followed.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour
{   
    public Transform path;
    public int currentPoint;    
    public float speed = 1f;
    public float rspeed = 1f;
    public float reachDist = 1f;
    public enum direction { Forward, Backward   }
    public enum rotateTOObject { yes, no   }
    public rotateTOObject rotateOrNot;
    public direction PlayerDirection;
    
    private void Start()
    {
        for(int i = 0; i < path.childCount; i++)
        {
            path.GetChild(i).GetComponent<Renderer>().enabled = false;
        }        
    }

  
    private void Update()
    {
        // The distance is taken before this frame's move, so reaching a point is judged from last
        // frame's position.
        float distanceToPoint = Vector3.Distance(path.GetChild(currentPoint).transform.position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position, path.GetChild(currentPoint).transform.position, Time.deltaTime * speed);
        
        Vector3 playerLookAtTarget = (path.GetChild(currentPoint).transform.position - transform.position);
        Quaternion playerTargetRotation = Quaternion.LookRotation(playerLookAtTarget);

        if(rotateOrNot == rotateTOObject.yes)
        {
            // Slerp by deltaTime times rspeed eases toward the target heading instead of snapping
            // to it.
            transform.rotation = Quaternion.Slerp(transform.rotation, playerTargetRotation, Time.deltaTime * rspeed);
        }
      
        if (distanceToPoint <= reachDist )
        {
            if(PlayerDirection == direction.Forward)
            {
               // With 4 children, moving forward from index 3 wraps to 0; moving backward from
               // index 0 wraps to 3.
               currentPoint = (currentPoint + 1) % path.childCount;
            }
            else if(PlayerDirection == direction.Backward)
            {
               currentPoint = currentPoint > 0 ? currentPoint - 1 : path.childCount - 1;
            }            
        }
    }
}
