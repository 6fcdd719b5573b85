/*
 * Rolls a train car by torque. When Flag is set, the x position of the TrainSpeedControl object
 * acts as a throttle. Zero applies heavy drag as a brake, and any other value adds torque about
 * local x.
 */
using System;
using UnityEngine;

	
[Serializable]
public class Train_Move_Script : MonoBehaviour
{
	
	public bool Flag;
	public GameObject TrainSpeedControl;

	
	public void Start()
	{
		GetComponent<Rigidbody>().maxAngularVelocity = 200.0f;					
		// Layer 8 ignores layer 0 but still collides with itself.
		Physics.IgnoreLayerCollision(0, 8, true);								
		Physics.IgnoreLayerCollision(8, 8, false);								
		
		TrainSpeedControl = GameObject.Find("TrainSpeedControl");
	}
	
	public void Update()
	{
		if(Flag)
		{
			if(TrainSpeedControl.transform.position.x == 0)
			{
				GetComponent<Rigidbody>().drag = 8f;
				GetComponent<Rigidbody>().angularDrag = 8f;
			}
			else
			{
				GetComponent<Rigidbody>().drag = 1f;  
				GetComponent<Rigidbody>().angularDrag = 1f;
				GetComponent<Rigidbody>().AddRelativeTorque(TrainSpeedControl.transform.position.x * 4000 * Time.deltaTime, 0, 0);
			}
		}
	}
}
