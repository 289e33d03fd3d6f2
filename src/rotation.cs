/*
 * Tilts an object up to 7 degrees around z to follow its motion. Before play it compares the
 * current position with the previous frame's; during play it reads the joystick axis. With isHelic
 * false it tilts with vertical movement, and with isHelic set it tilts against horizontal
 * movement. With no movement, or input inside the 0.3 dead zone, it eases back to level.
 */
using UnityEngine;
using CnControls;

public class rotation : MonoBehaviour {

    private float lastPosition;
    private float result;
    private float speed;
    [SerializeField]
    private bool isHelic;

    private void Awake()
    {
        if (!isHelic)
        {
            lastPosition = transform.position.y;
        }
        else
        {
            lastPosition = transform.position.x;
        }
        // RotateTowards turns at most speed times deltaTime degrees per frame: at 100 degrees per
        // second and 60 frames per second that is about 1.7 degrees, so a full 7-degree tilt takes
        // about 0.07 seconds.
        speed = 100f;

    }

    
	void Update () {

        if (!isHelic)
        {
            // A positive result means the object moved up since the last update. lastPosition only
            // advances in the pre-play branch, since during play the tilt comes from the stick
            // instead.
            result = transform.position.y - lastPosition;
            if (!player_controller.isPlaying )
            {

                if (result < 0)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -7), speed * Time.deltaTime);

                }

                else if (result > 0)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 7), speed * Time.deltaTime);

                }
                else
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Vector3.zero), speed * Time.deltaTime);

                }
                lastPosition = transform.position.y;


            }
            else
            {
                // Only input beyond plus or minus 0.3 counts as a push; smaller values level the
                // object.
                if (CnInputManager.GetAxis("Vertical") > 0.3f)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 7), speed * Time.deltaTime);
                }
                else if (CnInputManager.GetAxis("Vertical") < -0.3f)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -7), speed * Time.deltaTime);

                }
                else
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Vector3.zero), speed * Time.deltaTime);

                }
            }
        }
        else
        {
            result = transform.position.x - lastPosition;
            if (!player_controller.isPlaying)
            {

                if(result < 0)
                {
                    // For isHelic the signs are reversed: moving left tilts to +7 degrees and
                    // moving right to -7.
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 7), speed * Time.deltaTime);

                }
               
                else if( result > 0)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0,0,-7), speed * Time.deltaTime);

                }
                else
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Vector3.zero), speed * Time.deltaTime);

                }
                lastPosition = transform.position.x;
                

            }
            else
            {
                // Stick right tilts to -7 degrees, matching the pre-play tilt for moving right.
                if (CnInputManager.GetAxis("Horizontal") > 0.3f)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -7), speed * Time.deltaTime);
                }
                else if (CnInputManager.GetAxis("Horizontal") < -0.3f)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 7), speed * Time.deltaTime);

                }
                else
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Vector3.zero), speed * Time.deltaTime);

                }
            }
        }
	}


   
}
