/*
 * Scrolls a renderer left at a speed scaled by the selected plane's factor. When the object is
 * fully past the camera's left edge, it either spawns a copy just beyond the right edge at a
 * random height, or destroys itself once play has started. Awake computes the screen edges once
 * from the camera viewport at this object's depth.
 */
using UnityEngine;

public class moving : MonoBehaviour {

    public float speed;
    public float upperBound;
    public float lowerBound;
    public float dist;
    public float leftBorder;
    public float rightBorder;

    private bool instantiate;
    private float halfWidth;
    private float realSpeed;
      

    private Renderer rend;


    private void Awake()
    {
        instantiate = true;
        // Scales the speed by the factor for the plane stored in "cur". With speed 4 and a factor
        // of 1.5, the object moves 6 world units per second.
        realSpeed = speed * game_master.koefs[int.Parse(PlayerPrefs.GetString("cur","0"))];

        rend = GetComponent<Renderer>();
        halfWidth = rend.bounds.size.x / 2;

        dist = (transform.position - Camera.main.transform.position).z;
        leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x;
        rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, dist)).x;
    }

    private void Update()
    {
        if (player_controller.isPlaying)
        {
            // Once play starts, this flag stays false for the instance, so recycling stops and
            // off-screen objects are only destroyed.
            instantiate = false;
            
        }

        transform.Translate(Vector2.left * Time.deltaTime * realSpeed, Space.World);

        if (transform.position.x + halfWidth < leftBorder  && instantiate)
        {
            // Spawning at rightBorder + halfWidth puts the copy's left edge on the screen's right
            // edge. The copy's own Awake recomputes its speed and borders, and the next line
            // removes the clone suffix from its name.
            GameObject obj = Instantiate(this.gameObject, new Vector3((rightBorder+halfWidth), Random.Range(lowerBound, upperBound), 0), Quaternion.identity);
            obj.name = gameObject.name;
            Destroy(gameObject); 
        }

        if (!instantiate)
        {
            if (transform.position.x + halfWidth < leftBorder )
            {
                Destroy(gameObject);
            }
        }
        
        
    }



}
