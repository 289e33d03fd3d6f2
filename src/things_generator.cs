/*
 * Decorates a location. Awake sorts children whose names contain "sub" into tree points and the
 * rest into house points. Start shuffles houses and places one per house point, then places a
 * random tree at each tree point without repeating the previous pick. Everything is parented to
 * this object's parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class things_generator : MonoBehaviour {

   
    public GameObject[] houses;
    public GameObject[] trees;

    private List<Transform> main_points = new List<Transform>();
    private List<Transform> sub_points = new List<Transform>();
    
    private int rand;
    private int previousPref;

    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name.Contains("sub"))
            {
                sub_points.Add(transform.GetChild(i));
            }
            else
            {
                main_points.Add(transform.GetChild(i));
            }

        }

        previousPref = -1;




    }
	
	void Start () {
        for (int i = 0; i < houses.Length; i++)
        {
            GameObject temp = houses[i];
            // Fisher-Yates shuffle: swapping slot i with a random slot from i to the end makes
            // every order equally likely.
            int random = Random.Range(i, houses.Length);
            houses[i] = houses[random];
            houses[random] = temp;

        }

        for (int i = 0; i < main_points.Count; i++)
        {
          
            // Uses houses[i] for the i-th point, so no house repeats within a location; there must
            // be at least as many houses as house points.
            GameObject go = Instantiate(houses[i], main_points[i].position, Quaternion.identity);
            go.transform.parent = transform.parent.transform;
        }


        foreach(Transform go in sub_points)
        {
            rand = Random.Range(0, trees.Length);
            // Same no-repeat rule as loc_generator: a roll equal to the last pick moves to the
            // next index, wrapping to 0.
            rand = ( rand != previousPref ? rand :( rand == trees.Length - 1 ? 0 : (rand+1)));
            previousPref = rand;

            GameObject temp = Instantiate(trees[rand], go.position, Quaternion.identity);
            temp.transform.parent = transform.parent.transform;
        }
	}
	


}
