using UnityEngine;

public class ParticleScript : MonoBehaviour {
    

	// Use this for initialization
	void Start ()
    {
        // The effect object removes itself after one second.
        Destroy(gameObject, 1f);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
