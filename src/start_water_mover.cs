/*
 * Scrolls a water strip left while game_master.canMove is set. If instatntiate is set, it spawns
 * one follower when it passes the left screen edge, and it destroys itself once it is a further 3
 * units off screen.
 */
using UnityEngine;

public class start_water_mover : MonoBehaviour {

    public float speed;
    public bool instatntiate;

    private float halfWidth;
    private BoxCollider2D coll;

    private float offset;

    private void Awake()
    {
        offset = 3;
        coll = GetComponent<BoxCollider2D>();
        // Speed is scaled once here. The follower gets this already-scaled value assigned after
        // its own Awake has run, so its speed is not scaled twice.
        speed = speed * game_master.koefs[int.Parse(PlayerPrefs.GetString("cur", "0"))];
      
        halfWidth = coll.bounds.size.x / 2;
       
    }

    private void Update()
    {
        if (game_master.canMove)
        {
            transform.Translate(Vector2.left * Time.deltaTime * speed, Space.World);
        }

       float dist = (transform.position - Camera.main.transform.position).z;
       float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x;

        if (instatntiate)
        {
            if (transform.position.x + halfWidth < leftBorder )
            {
                // The copy is placed at a fixed x = 3 * halfWidth, independent of the camera; with
                // halfWidth 10 it appears at x = 30. It is cloned while instatntiate is still
                // true, so it will spawn its own follower, and this strip then stops spawning.
                GameObject go = Instantiate(this.gameObject, new Vector3((3*halfWidth), transform.position.y, 0), Quaternion.identity);
                go.name = gameObject.name;
                go.GetComponent<start_water_mover>().speed = speed;
                instatntiate = false;
            }
        }

        if (transform.position.x + halfWidth + offset < leftBorder )
        {
            Destroy(gameObject);
        }
    }
}
