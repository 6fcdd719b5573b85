using UnityEngine;

// This script is for any object that is responsible for moving on the track (X axis).
public class enemyTrainWheelRotation : MonoBehaviour
{
    /// <summary>
    /// 10 * 100 = 1000 degrees per second about local X, scaled by deltaTime so the speed does not
    /// depend on frame rate.
    /// </summary>
    private float RPM = 100;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // We want this to be more simple than using degree per second. We multipy by 10 to equate to an actual RPM.
        transform.Rotate(10 * RPM * Time.deltaTime, 0, 0);
    }
}
