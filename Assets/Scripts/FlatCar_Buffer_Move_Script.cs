/*
 * Slides a flat car's buffer and its box collider along local z. While a Buffer_Base collider
 * touches the car, the buffer pushes at a speed scaled from the impact velocity, then eases back.
 */
using System;
using UnityEngine;

[Serializable]
public class FlatCar_Buffer_Move_Script : MonoBehaviour
{
	public bool Buffer_Flag;
	public Transform Buffer;
	public BoxCollider Buffer_Collider;
	public float Velocity;
	public int Reverse = 1;
	
	public void Start()
	{
        Buffer = transform.Find("Buffer");
        Buffer_Collider = GetComponent<BoxCollider>();
        // Only an exact 180 degree yaw flips the sign. This keeps the world-space impact speed
        // pointing along the car's reversed local z.
        if (transform.localEulerAngles.y == 180)
            Reverse = -1;
	}
	
	public void OnCollisionStay(Collision collision)
	{
        if (collision.gameObject.name == "Buffer_Base")
        {
            Buffer_Flag = true;
            // Example: a relative z velocity of -5 gives a step of 0.05 per frame, or -0.05 on a
            // reversed car.
            Velocity = Mathf.Abs(collision.relativeVelocity.z) / 100 * Reverse;
        }
	}
	
	public void OnCollisionExit()
	{
		Buffer_Flag = false;
	}
	
	public void Update()
	{
        // The buffer only advances below 0.14. At the limit, or with no contact, it retracts 0.003
        // per frame toward -0.14.
        if (Buffer_Flag && Buffer.localPosition.z < 0.14f)
        {
            Buffer.localPosition = new Vector3(Buffer.localPosition.x, Buffer.localPosition.y, Buffer.localPosition.z + Velocity);
            Buffer_Collider.center = new Vector3(Buffer_Collider.center.x, Buffer_Collider.center.y, Buffer_Collider.center.z + Velocity);
        }
        else if (Buffer.localPosition.z > -0.14f)
        {
            Buffer.localPosition = new Vector3(Buffer.localPosition.x, Buffer.localPosition.y, Buffer.localPosition.z - 0.003f);
            Buffer_Collider.center = new Vector3(Buffer_Collider.center.x, Buffer_Collider.center.y, Buffer_Collider.center.z - 0.003f);
        }
	}
}
