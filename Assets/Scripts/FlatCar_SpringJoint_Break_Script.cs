/*
 * Once the car tilts past 30 degrees either way about z, destroys the Joint held in the joint
 * field and then this script.
 */
using System;
using UnityEngine;

[Serializable]
public class FlatCar_SpringJoint_Break_Script : MonoBehaviour
{
	
	public Joint joint;
	public Transform ConnectedBody;

	
	public void Update()
	{
		if (transform.eulerAngles.z > 30f && transform.eulerAngles.z < 330f)
		{
			Destroy(joint);
			Destroy(this);
		}
	}
}
