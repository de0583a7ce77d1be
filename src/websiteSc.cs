/*
 * Drives one floating website pickup. It drifts left along a sine wave until a Surfer or Doppel
 * collider touches it, then falls in an arc showing a random good or bad sprite. Start caches the
 * managers, player scripts and camera, and randomizes height, speed and wave size. Update moves
 * the pickup only while the game manager reports not paused, and removes it once it leaves the
 * bottom or left of the view. OnTriggerEnter2D clears the shared collectible flag on a catch,
 * which switches Move from wave to arc and makes later triggers do nothing. Movement is per frame,
 * not scaled by frame time.
 */
using UnityEngine;

public class websiteSc : MonoBehaviour {
    //Defining All the Variables
    private float x;
    private float y;
    private float tempY;    //a temp variable to store a value
    private float z;
    private float xSpeed;
    private float amplitude;
    private float downAccel;
    private float ySpeed;
    private int points;

    public Sprite neutral;
    public Sprite good1;
    public Sprite good2;
    public Sprite good3;
    public Sprite good4;
    public Sprite good5;
    public Sprite good6;
    public Sprite good7;
    public Sprite good8;
    public Sprite bad1;
    public Sprite bad2;
    public Sprite bad3;
    public Sprite bad4;
    public Sprite bad5;
    public Sprite bad6;
    public Sprite bad7;

    private SpriteRenderer spRend;

    public GameObject particle;

    public GameObject sfxCollect;
    public GameObject sfxYes;

    private Camera camera;

    //Managers
    private UIManager uiManager;

    private GameManagerScript gameManager;

    //Importing Player Scripts
    private Player1 player1Script;
    private Player2 player2Script;

    //Boolean to check whether the "package is still a package or became an enemy"
    private bool collectible = true;

    // Use this for initialization
    void Start () {
        //Assigning SpriteRenderer Component variable
        spRend = GetComponent<SpriteRenderer>();

        //Managers
        uiManager = FindObjectOfType<UIManager>();
        gameManager = FindObjectOfType<GameManagerScript>();

        //Player Scripts
        player1Script = FindObjectOfType<Player1>();
        player2Script = FindObjectOfType<Player2>();

        //Assigning the variables to a starting value
        x = 10f;
        // With the integer overload the maximum is exclusive, so the base height is a whole number
        // from -1 to 4.
        y = Random.Range(-1, 5);
        tempY = y;
        z = 0f;
        xSpeed = Random.Range(0.05f, 0.1f);
        amplitude = Random.Range(0.1f, 2f);
        points = Random.Range(10, 101);
        downAccel = 0.02f;
        // These two only matter after a catch. Starting at 0.2 and losing 0.02 per frame, the
        // website rises for ten frames before falling.
        ySpeed = 0.2f;

        //Assigning camera variable
        camera = Camera.main;
    }
	
	// Update is called once per frame
	void Update () {
        if (!gameManager.GetPaused())
        {
            Move();

            //Destruction Line
            if (y < -camera.orthographicSize || x < -camera.orthographicSize / 9 * 16)
            {
                // The bounds treat orthographicSize as half the view height and derive half the
                // width by 16/9; with size 5 the website is removed past x ≈ -8.89. The height
                // test reads y, the wave's base line, which only changes once a catch starts the
                // fall.
                Destroy(gameObject);
            }
        }
    }


    void Move()
    {
        if (collectible)
        {
            x -= xSpeed;

            //Defining the move using sine to wave up and down & Assigning temp values
            tempY = y + (Mathf.Sin(x) * amplitude);
            // tempY holds the drawn height so a catch can start the fall from it.
            transform.position = new Vector3(x, tempY, z);
        }

        // used when the website is gone
        else
        {
            x -= xSpeed;
            ySpeed -= downAccel;
            // Per frame y gains 0.18, then 0.16, and so on, peaking about 0.9 above the catch
            // point before dropping.
            y += ySpeed;

            transform.position = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// While collectible, any collider plays the sounds, even one with neither tag or a dead
    /// player. Only a catch clears collectible, so a website is caught at most once.
    /// </summary>
    void OnTriggerEnter2D (Collider2D col)
    {
        //Meh sound effects
        if (collectible)
        {
            //Plays crazy sound FX
            int index = Random.Range(0, 5);

            // Random.Range(0, 5) gives 0 to 4, so this extra sound plays about one touch in five.
            if (index == 0)
            {
                Instantiate(sfxYes);
            }

            // The pitch is set on the referenced sfxCollect object before it is cloned.
            sfxCollect.GetComponent<AudioSource>().pitch = 1; //Change the pitch for every collectible
            Instantiate(sfxCollect);

            //When player 1 catches the package
            if (col.tag == "Surfer")
            {
                // A dead player's touch claims nothing, leaving the website on its wave.
                if(!player1Script.isDead())
                {
                    collectible = false;
                    // Copying the wave height into y starts the arc where the website is drawn,
                    // avoiding a jump back to the base line.
                    y = tempY;

                    //Incrementing points
                    uiManager.IncrementPoints(1, 10);

                    //Changing color Random
                    switch (Random.Range(1, 9))
                    {
                        // Random.Range(1, 9) gives 1 to 8, so every case can be hit and the
                        // default cannot.
                        case 1:
                            spRend.sprite = good1;
                            break;
                        case 2:
                            spRend.sprite = good2;
                            break;
                        case 3:
                            spRend.sprite = good3;
                            break;
                        case 4:
                            spRend.sprite = good4;
                            break;
                        case 5:
                            spRend.sprite = good5;
                            break;
                        case 6:
                            spRend.sprite = good6;
                            break;
                        case 7:
                            spRend.sprite = good7;
                            break;
                        case 8:
                            spRend.sprite = good8;
                            break;
                        default:
                            spRend.sprite = good1;
                            break;
                    }

                    //Instantiate Particle
                    Instantiate(particle, transform.position, transform.rotation);
                }

            }

            //When player 2 (Doppel) catches the package
            if (col.tag == "Doppel")
            {
                if (!player2Script.isDead())
                {
                    collectible = false;
                    y = tempY;
                    spRend.sprite = bad1;

                    //Incrementing points
                    uiManager.IncrementPoints(2, 10);

                    //Changing color Random
                    switch (Random.Range(1, 8))
                    {
                        // Random.Range(1, 8) gives 1 to 7, so every case can be hit and the
                        // default cannot.
                        case 1:
                            spRend.sprite = bad1;
                            break;
                        case 2:
                            spRend.sprite = bad2;
                            break;
                        case 3:
                            spRend.sprite = bad3;
                            break;
                        case 4:
                            spRend.sprite = bad4;
                            break;
                        case 5:
                            spRend.sprite = bad5;
                            break;
                        case 6:
                            spRend.sprite = bad6;
                            break;
                        case 7:
                            spRend.sprite = bad7;
                            break;
                        default:
                            spRend.sprite = bad3;
                            break;
                    }

                    //Instantiate Particle
                    Instantiate(particle, transform.position, transform.rotation);

                }
            }
        }
    }
}
