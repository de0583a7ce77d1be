using UnityEngine;

public class BackgroundScript : MonoBehaviour {

    // Defining X and Y Values
	private float x;
	private float y;
    private float z;
	private float speed;

    //Camera View Checker
    private Camera mainCamera;
	
	// Use this for initialization
	void Start () {
		// This speed is never used; the scroll step comes from the tag instead.
		speed = Random.Range (0.1f, 0.4f);
		x = transform.position.x;
		y = transform.position.y;
        z = transform.position.z;

        mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        //Background for Child
		if(tag == "BackWave")
			x -= 0.05f;
        
        //Background for Mid-Child
		else if(tag == "MidWave")
			x -= 0.1f;

        //Background for Adult
		else if(tag == "FrontWave")
			x -= 0.15f;
		else
			x -= 0.05f;

        //Repeat Background
		if (x+9.6f < -(mainCamera.orthographicSize/9 *16))
        {
            // Putting it one half-width past the right edge means it comes back in fully from off
            // screen.
            x = mainCamera.orthographicSize / 9 * 16 + 9.6f;
        }

        transform.position = new Vector3(x, y, z);
	}
}
