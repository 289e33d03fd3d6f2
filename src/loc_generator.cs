/*
 * Keeps a queue of prebuilt, inactive location objects and hands them out one at a time at this
 * object's position and rotation. Awake fills the queue with locCount instances picked at random
 * from locations. GenerateLocation appends another batch of locCount whenever fewer than two are
 * left waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class loc_generator : MonoBehaviour {

    public GameObject[] locations;

    private Queue<GameObject> locs = new Queue<GameObject>();

    private int random = 0;
    private int prevInd = -1;

    private int playerInd;

    public int locCount;

    private float speedKoef = 1f;

    private void Awake()
    {
        for (int i = 0; i < locCount; i++)
        {
            random = Random.Range(0, locations.Length);
            // Avoids picking the same prefab twice in a row by stepping to the next index and
            // wrapping to 0. With 3 prefabs and prevInd 2, a roll of 2 becomes 0. prevInd carries
            // over between batches, so the rule also holds across a batch boundary.
            if (random == prevInd)
            {
                if (random == locations.Length - 1)
                {
                    random = 0;
                }
                else
                {
                    random = random + 1;
                }
            }
            prevInd = random;
            // The selected plane index comes from the "cur" preference, defaulting to "0".
            // int.Parse throws if the stored text is not a number.
            playerInd = int.Parse(PlayerPrefs.GetString("cur","0"));
            speedKoef = game_master.koefs[playerInd];
           
            GameObject temp = Instantiate(locations[random]);
            temp.SetActive(false);
            locs.Enqueue(temp);
        }
    }

    public void GenerateLocation()
    {
        GameObject loc = locs.Dequeue();
        loc.SetActive(true);
        loc.transform.rotation = transform.rotation;
        loc.transform.position = transform.position;
        // Refills once the dequeue leaves 0 or 1 locations waiting.
        if (locs.Count < 2)
        {
            Generating();
        }

    }


    private void Generating()
    {
        for (int i = 0; i < locCount; i++)
        {
            random = Random.Range(0, locations.Length);
            if (random == prevInd)
            {
                if (random == locations.Length - 1)
                {
                    random = 0;
                }
                else
                {
                    random = random + 1;
                }
            }
            prevInd = random;
          
            GameObject temp = Instantiate(locations[random]);
            temp.SetActive(false);
            locs.Enqueue(temp);
        }

    }
}
