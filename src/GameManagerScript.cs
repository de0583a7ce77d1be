/*
 * Toggles a global pause on Escape and exposes the flag through GetPaused, which the player, virus
 * and spawner scripts check each frame before acting. The object survives scene loads, so the
 * pause state carries over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour {

    public GameObject pauseScreen;
    public Text pausedText;

    bool paused = false;

    // Use this for initialization
    void Start ()
    {
        DontDestroyOnLoad(gameObject);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // This reads the old state because paused flips only after the branch, so true here
            // means unpausing: the overlay is hidden, the volume goes back to 1.0 and the label is
            // cleared.
            if(paused)
            {
                pauseScreen.GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<AudioSource>().volume = 1.0f;
                pausedText.text = "";
            }
            else
            {
                pauseScreen.GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<AudioSource>().volume = 0.2f;
                pausedText.text = "PAUSED";
            }

            paused = !paused;
        }
    }

    public bool GetPaused()
    {
        return paused;
    }
}
