using UnityEngine;

public class obstacle : MonoBehaviour
{

    //Defining Variables
    private float x;
    private float y;
    private float tempY;    //a temp variable to store a value
    private float z;
    private float xSpeed;
    private float amplitude;
    private float downAccel;
    private float ySpeed;
    private int points;

    public Sprite anon;
    public Sprite flame;
    public Sprite shark;
    public Sprite troll;

    private SpriteRenderer spRend;
    private Animator anim;

    public RuntimeAnimatorController anonAnim;
    public RuntimeAnimatorController flameAnim;
    public RuntimeAnimatorController sharkAnim;
    public RuntimeAnimatorController trollAnim;

    private Camera mainCamera;

    public GameObject particle;
    public GameObject sfxObstacle;

    //Game Manager
    private GameManagerScript gameManager;

    //Boolean to check whether the "package is still a package or became an enemy"
    private bool collectible = true;

    private bool invincible = false;

    // Use this for initialization
    void Start()
    {

        gameManager = FindObjectOfType<GameManagerScript>();

        //Assigning all the camera, spriteRenderer and Animator variables
        mainCamera = Camera.main;
        spRend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();

        //Assigning the variables to a starting value
        x = 10f;
        // Random.Range with int arguments excludes the upper bound, so the starting height is a
        // whole number from -1 to 4.
        y = Random.Range(-1, 5);
        tempY = y;
        z = 0f;
        xSpeed = Random.Range(0.05f, 0.15f);
        amplitude = Random.Range(0.1f, 1f);
        // The integer overload gives 10 to 100 inclusive; this value is not read anywhere in this
        // class.
        points = Random.Range(10, 101);
        downAccel = 0.02f;
        ySpeed = 0.2f;


        //Choosing the package type randomly
        int index = Random.Range(0, 4);

        // Index 0 to 3 picks one of four animator controllers; only index 3 also makes the
        // obstacle ignore hits below.
        if (index == 0)
            anim.runtimeAnimatorController = anonAnim;

        else if (index == 1)
            anim.runtimeAnimatorController = flameAnim;

        else if (index == 2)
            anim.runtimeAnimatorController = sharkAnim;

        else if (index == 3)
            anim.runtimeAnimatorController = trollAnim;


        //It's a troll package
        if (index == 3)
            invincible = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement is per frame with fixed steps, so speed depends on frame rate and stops
        // entirely while paused.
        if (!gameManager.GetPaused())
        {
            Move();
        }
    }

    void Move()
    {
        if (collectible)
        {
            // Moving left by xSpeed each frame also advances the sine phase, so faster obstacles
            // wave more often.
            x -= xSpeed;

            //Use of Sine variable to move the object up and down in a wavy motion
            tempY = y + (Mathf.Sin(x) * amplitude); //sine variable becomes temp Y to be used when popping out of a website as an enemy

            //adjusting position with sine waves
            transform.position = new Vector3(x, tempY, z);
        }

        // Hey dude i'm an enemy now haha
        else
        {
            // The falling branch runs only when collectible is false, and nothing in this class
            // clears it.
            x -= xSpeed;
            ySpeed -= downAccel;
            y += ySpeed;

            //adjusting position without sine but with gravity, (used when dude is gone)
            transform.position = new Vector3(x, y, z);
        }

        //DESTROY THEM!!!
        if (y < -mainCamera.orthographicSize || x < -mainCamera.orthographicSize / 9 * 16)
        {
            // The left limit is the half-width of a 16:9 view, e.g. orthographicSize 5 gives
            // -8.89.
            Destroy(gameObject);
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (!invincible)
        {
            // Destroy takes effect at the end of the frame, so the particle still uses this
            // frame's position.
            Destroy(gameObject);
            Instantiate(particle, transform.position, transform.rotation);
            Instantiate(sfxObstacle);
        }
    }
}
