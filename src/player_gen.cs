/*
 * Instantiates the plane prefab chosen by the "cur" preference, either at the prefab's own
 * position or at a given point. It assigns the matching entry from speeds to the plane's
 * player_controller and parents the plane under this object.
 */
using UnityEngine;

public class player_gen : MonoBehaviour {

    /// <summary>
    /// One joystick speed per plane, indexed by the same plane number as planes; planes_mover
    /// displays these times ten.
    /// </summary>
    public static float[] speeds = { 5.0f, 6.0f, 6.5f, 5.5f, 7.0f, 6.5f, 6.0f, 5.5f, 7.0f, 6.5f, 7.5f, 7.0f };
    [SerializeField]
    private GameObject[] planes;

    

    public GameObject GenPlayer()
    {
        int temp = int.Parse(PlayerPrefs.GetString("cur", "0"));
        GameObject pl = Instantiate(planes[temp], planes[temp].transform.position, planes[temp].transform.rotation);
        pl.GetComponent<player_controller>().speed = speeds[temp];
        pl.transform.parent = transform;

        return pl;
    }


    public GameObject GenPlAtPos(float x, float y)
    {
        int temp = int.Parse(PlayerPrefs.GetString("cur", "0"));
        GameObject pl = Instantiate(planes[temp], new Vector2(x, y), planes[temp].transform.rotation);
        pl.GetComponent<player_controller>().speed = speeds[temp];
        pl.transform.parent = transform;

        return pl;
    }
}
