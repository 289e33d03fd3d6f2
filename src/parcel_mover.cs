/*
 * Moves a dropped parcel left while game_master.canMove is set, and down at a fixed rate until it
 * lands. The first ground, tree or water contact is reported as damage to the game_master found by
 * the GameController tag. notTouched makes each parcel count at most one contact.
 */
using UnityEngine;

public class parcel_mover : MonoBehaviour {


    private game_master comp;              
    private Animator anim;
    private float leftSpeed;
    private float downSpeed;
    

    public bool move;
    public bool notTouched;
   


    void Awake()
    {
        anim = GetComponent<Animator>();
        comp = GameObject.FindGameObjectWithTag("GameController").GetComponent<game_master>();

        
        notTouched = true;

        
        // Horizontal speed is 6.5 units per second times the selected plane's factor from
        // game_master.koefs.
        leftSpeed = 6.5f * game_master.koefs[int.Parse(PlayerPrefs.GetString("cur","0"))];
      
        downSpeed = 12.0f;

        move = true;
        
    }


    void Update()
    {
        if (game_master.canMove)
        {
            transform.Translate(Vector2.left * leftSpeed * Time.deltaTime);

        }

        if (move)
        {
            transform.Translate(Vector2.down * downSpeed * Time.deltaTime);
        }
    }



private void OnTriggerEnter2D(Collider2D other)
    {
        if (notTouched)
        {
            if (other.gameObject.tag.Equals("Ground") || other.gameObject.tag.Equals("Tree"))
            {
                anim.SetBool("isDead", true);

                // Falling stops on ground or trees. A water hit leaves move set, so the parcel
                // keeps sinking, drawn behind other sprites at sorting order -1.
                move = false;

                comp.Damage();

                notTouched = false;
            }
            else if(other.tag.Equals("Water"))
            {
                GetComponent<Renderer>().sortingOrder = -1;
                anim.SetBool("isDead", true);             
                comp.Damage();
                notTouched = false;
            }
            else if(other.tag.Equals("Target"))
            {
                // A Target contact only blocks later damage, while target_collider destroys the
                // parcel and adds the coin.
                notTouched = false;
            }
        }


    }


}
