/*
 * Spins the object about its Y axis at a frame-rate-independent speed.
 */
using UnityEngine;

public class Obj_Rotate : MonoBehaviour
{
    public float speed;


    void Update()
    {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
