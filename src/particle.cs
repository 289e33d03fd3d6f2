/*
 * When it starts, puts this object's particle renderer on the sorting layer named in the layer
 * field.
 */
using UnityEngine;

public class particle : MonoBehaviour {

    public string layer;
	
	// Use this for initialization
	void Start () {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = layer;


    }


}
