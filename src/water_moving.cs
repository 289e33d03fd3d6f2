/*
 * Sways an object back and forth in local space between x = -1 and x = 1 at 2 units per second,
 * keeping its starting local y and z at 0; the first swing goes left.
 */
using UnityEngine;

public class water_moving : MonoBehaviour {

    private Vector3 left;
    private Vector3 right;
    private float speed;
    private bool dir;

    private void Awake()
    {
        dir = true;
        speed = 2.0f;
        left = new Vector3(-1, transform.localPosition.y, 0);
        right = new Vector3(1, transform.localPosition.y, 0);
    }

    private void Update()
    {
        if (dir)
        {
            // Exact vector comparison works because MoveTowards returns the target once it is
            // within one step; the flag then flips and the object heads the other way.
            if (transform.localPosition != left)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, left, speed * Time.deltaTime);
            }
            else
            {
                dir = false;
            }
        }
        else
        {
            if (transform.localPosition != right)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, right, speed * Time.deltaTime);
            }
            else
            {
                dir = true;
            }
        }
    }
}
