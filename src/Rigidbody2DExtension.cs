/*
 * Adds a 2D version of an explosion push, which Rigidbody2D does not provide.
 */
using UnityEngine;
 
public static class Rigidbody2DExtension {
 
    public static void AddExplosionForce (this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius){
        Vector3 dir = (body.transform.position - explosionPosition);
        // Falls off linearly and is not clamped: with radius 10, a body 4 away gets 0.6 of the
        // force, and one 15 away gets -0.5, a pull inward.
        float wearoff = 1f - (dir.magnitude / explosionRadius);
        body.AddForce(dir.normalized * explosionForce * wearoff);
    }
     
    public static void AddExplosionForce (this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier){
        Vector3 dir = (body.transform.position - explosionPosition);
        float wearoff = 1f - (dir.magnitude / explosionRadius);
        Vector3 baseForce = dir.normalized * explosionForce * wearoff;
         
        body.AddForce (baseForce);
         
        // Uses only upliftModifier, not distance: modifier 2 and radius 10 give a 0.8 upward
        // share.
        float upliftWearoff = 1f - upliftModifier / explosionRadius;
        Vector3 upliftForce = Vector2.up * explosionForce * upliftWearoff;
         
        body.AddForce (upliftForce);
    }
}
