/*
 * Removes the bullet on any collision, and otherwise after a TimeDestroy delay.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour {

    public float TimeDestroy = 6;

    void Update()
    {
        Destroy(gameObject, TimeDestroy);
    }
    void OnCollisionEnter(Collision Coll)
    {
        Destroy(gameObject);
    }
}
