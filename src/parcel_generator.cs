/*
 * Spawns the parcel prefab at this object's position when Drop is called, at most once per half
 * second of game time.
 */
using UnityEngine;

public class parcel_generator : MonoBehaviour {

    public GameObject parcel;

    private float nextDrop;
    private float dropRate = 0.5f;
    


   public void Drop()
    {
        // nextDrop starts at 0, so the first call always drops.
        if(Time.time >= nextDrop)
        {
            Instantiate(parcel, transform.position, Quaternion.identity);
            nextDrop = Time.time + dropRate;
        }
       
    }
 
}
