/*
 * At start, turns off physics collisions between this object's collider and each listed collider;
 * an empty list or a missing collider does nothing.
 */
using UnityEngine;

public class IgnoreCollisions : MonoBehaviour
{
    public Collider[] ignoreCollisionWith;

    void Start ()
    {
        if(ignoreCollisionWith.Length != 0 && GetComponent<Collider>())
        {
            for (int i = 0; i < ignoreCollisionWith.Length; i++)
            {
                Physics.IgnoreCollision(GetComponent<Collider>(), ignoreCollisionWith[i]);
            }
        }
    }
}
