/*
 * When a Parcel enters this trigger, destroys the parcel, deactivates this target, enables the
 * succesDrop renderer and adds a coin through game_master.PlusCoin.
 */
using UnityEngine;

public class target_collider : MonoBehaviour {

    public Renderer succesDrop;


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Parcel"))
        {
            Destroy(other.gameObject);
            gameObject.SetActive(false);
            
            succesDrop.enabled = true;
            game_master.PlusCoin();
        }
    }
}
