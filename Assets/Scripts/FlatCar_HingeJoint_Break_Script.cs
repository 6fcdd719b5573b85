/*
 * Once the car tilts past 30 degrees either way about z, destroys its HingeJoint and then this
 * script.
 */
using System;
using UnityEngine;

[Serializable]
public class FlatCar_HingeJoint_Break_Script : MonoBehaviour
{
	
	public void Update()
	{
		if (transform.eulerAngles.z > 30f && transform.eulerAngles.z < 330f)
		{
			Destroy(GetComponent<HingeJoint>());
			Destroy(this);
		}
	}
}
