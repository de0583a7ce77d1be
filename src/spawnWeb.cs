using UnityEngine;

public class spawnWeb : MonoBehaviour {

    public GameObject website;
    public GameObject obstacle;
    private GameManagerScript gameManager;

    private float maxDelay = 1f;
    /// <summary>
    /// Starting at 1 means the first website appears about one second after the game starts.
    /// </summary>
    private float timer = 1f;

	// Use this for initialization
	void Start () {
        gameManager = FindObjectOfType<GameManagerScript>();
	}
	
	// Update is called once per frame
	void Update () {
        if (!gameManager.GetPaused())
        {
            //Countdown Function
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }

            // After Counter reaches 0
            else
            {
                //Creation
                Instantiate(website);

                //Restart TImer
                timer = maxDelay;

                //Speed Increase
                if (maxDelay > 0.5f)
                {
                    // Float steps of 0.1 stop once the delay is no longer above 0.5, so the
                    // shortest gap ends near 0.5 s.
                    maxDelay -= 0.1f;
                }

                //Create Random Obstacles
                int index = Random.Range(0, 8);

                // Obstacles are only tried when a website spawns, with a one in eight chance each
                // time.
                if (index == 0)
                {
                   Instantiate(this.obstacle);
                }

            }
        }
		
	}
}
