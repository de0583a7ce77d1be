using UnityEngine;

public class SFXScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Random pitch between -0.5 and 0.6 varies each sound. A negative pitch plays the clip
        // backwards.
        GetComponent<AudioSource>().pitch = Random.Range(-0.5f, 0.6f);
        // Each sound effect object removes itself after two seconds.
        Destroy(gameObject, 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
