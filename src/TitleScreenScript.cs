/*
 * Alternates two title sprites on a timer, then waits for Space to start the Gameplay scene or
 * Escape to quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleScreenScript : MonoBehaviour {

    public GameObject titleOne;
    public GameObject titleTwo;
    /// <summary>
    /// The first swap comes after 2.6 seconds and later ones every 2.0 seconds, because the reset
    /// after each swap uses 2.0.
    /// </summary>
    float timer = 2.6f;
    bool titleOneEnabled = true;

	// Use this for initialization
	void Start () {
        // Start shows the second sprite, so a true flag means the first sprite is shown next.
        titleOne.GetComponent<SpriteRenderer>().enabled = false;
        titleTwo.GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
		if(timer <= 0.0f)
        {
            if(titleOneEnabled)
            {
                titleOne.GetComponent<SpriteRenderer>().enabled = true;
                titleTwo.GetComponent<SpriteRenderer>().enabled = false;
                titleOneEnabled = false;
            }
            else
            {
                titleOne.GetComponent<SpriteRenderer>().enabled = false;
                titleTwo.GetComponent<SpriteRenderer>().enabled = true;
                titleOneEnabled = true;
            }
            timer = 2.0f;
        }

        // Space is checked first, so pressing both keys in one frame starts the game rather than
        // quitting.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Gameplay");
        }
        else if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            print ("Quit Game");
        }
    }
}
