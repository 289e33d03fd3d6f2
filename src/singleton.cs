/*
 * Keeps one instance of this component alive across scene loads: a later copy destroys its own
 * GameObject in Awake, and the first is marked DontDestroyOnLoad.
 */
using UnityEngine;

public class singleton : MonoBehaviour {

    public singleton()
    { }

    static singleton instance = null;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }



}
