/*
 * Moves the player's plane. Before play, while game_master.generate is false, it glides toward the
 * static target transform. Otherwise it applies joystick input scaled by speed, plus a slow
 * downward drift while game_master.canMove is set, and clamps the result to the left, right, down
 * and up bounds.
 */
using UnityEngine;

public class player_controller : MonoBehaviour {

    public float speed;
    public float up, down, left, right;
    public static Transform target;
    public static bool isPlaying = false;

    float moveSpeed =10.5f;
    float moveDown = 1.2f;
    

	
	// Update is called once per frame
	void Update () {

        if (!isPlaying && !game_master.generate )
        {
            // target is a static field; if it is still null when this branch runs, Update throws.
            transform.position = Vector2.MoveTowards(transform.position, target.position, Time.deltaTime * moveSpeed);
        }
        else
        {
            if (game_master.canMove)
            {
                transform.Translate(Vector2.down * Time.deltaTime * moveDown);
            }
            

            Vector3 movement = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical"), 0f);

            // With full right stick and speed 6, the plane moves 6 units per second to the right.
            transform.Translate(movement * Time.deltaTime * speed);
            

            // Each axis is clamped independently, so a corner is corrected on both axes in one
            // frame; every clamp also resets z to 0.
            if (transform.position.x <= left)
            {
                transform.position = new Vector3(left, transform.position.y, 0);
            }
            else if (transform.position.x >= right)
            {
                transform.position = new Vector3(right, transform.position.y, 0);
            }
            if (transform.position.y <= down)
            {
                transform.position = new Vector3(transform.position.x, down, 0);
            }
            else if (transform.position.y >= up)
            {
                transform.position = new Vector3(transform.position.x,up, 0);
            }
        }
	}
}
