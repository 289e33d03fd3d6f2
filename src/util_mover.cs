/*
 * Scrolls an object left at 7 units per second times the selected plane's factor, and destroys it
 * once its x is 3 units past the left screen edge measured in Awake.
 */
using UnityEngine;

public class util_mover : MonoBehaviour {

    private float speed;

    private float leftBorder;
    private float dist;
    private void Awake()
    {
        speed = 7 * game_master.koefs[int.Parse(PlayerPrefs.GetString("cur", "0"))];

        dist = (transform.position - Camera.main.transform.position).z;
        leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x;
    }

    private void Update()
    {
        if (transform.position.x + 3 < leftBorder)
        {
            Destroy(gameObject);
        }
        transform.Translate(Vector2.left * Time.deltaTime * speed, Space.World);
        
    }



}
