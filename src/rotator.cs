/*
 * Spins this object around its z axis at speed degrees per second.
 */
using UnityEngine;

public class rotator : MonoBehaviour 
{
		public float speed = -60.0f;
        void FixedUpdate () 
		{
                // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the spin rate does
                // not depend on frame rate.
                transform.Rotate (Vector3.forward * speed * Time.deltaTime);
        }
}
