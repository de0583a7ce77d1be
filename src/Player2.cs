/*
 * Drives player two the same way player one is driven, but from the Vertical2 and Horizontal2
 * axes. GetInput updates the speed and the x and y fields. Update then clamps to the view, detects
 * the drop below y = -3, spins and drops the dead character, and slides it back in from the left.
 * The transform is rewritten from x, y and z at the end of every unpaused Update. Obstacle
 * triggers and contact with player one kill it, and isDead reports the flag.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{

    private Rigidbody2D rigid;
    float x, y, z, basexSpeed, baseySpeed, xSpeed, ySpeed, downAccel, upAccel;
    int slowTime;
    Camera mainCamera;

    bool rotate = false;
    bool dead = false, respawn = false, playSound = false;
    float timer = 0f;
    public GameObject sfxWipeout, sfxYay, sfxNo, sfxOuch1, sfxOuch2, sfxOuch3;
    Quaternion originalOrientation;
    GameManagerScript gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = FindObjectOfType<GameManagerScript>();
        mainCamera = Camera.main;
        downAccel = 0.01f;
        upAccel = 0.05f;
        rigid = GetComponent<Rigidbody2D>();
        // Unlike player one, the start position is fixed here, so the first unpaused Update snaps
        // the object to (0, 1, 0) whatever its scene placement.
        x = 0;
        y = 1;
        z = 0;
        xSpeed = 0.2f;
        ySpeed = 0.1f;
        basexSpeed = 0.2f;
        baseySpeed = 0.1f;
        slowTime = 0;
        originalOrientation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            GetInput();

            // The limits match player one's. With size 5, x stays between -7.89 and 5.89 and y
            // stays at or below 6.
            if (!dead)
            {
                // Same bounds as player one: top, left, right, then the death floor at y = -3.
                if (y >= mainCamera.orthographicSize + 1)
                {
                    y = mainCamera.orthographicSize + 1;
                }
                if (x <= -(mainCamera.orthographicSize / 9 * 16) + 1)
                {
                    x = -(mainCamera.orthographicSize / 9 * 16) + 1;
                }
                else if (x >= mainCamera.orthographicSize / 9 * 16 - 3)
                {
                    x = mainCamera.orthographicSize / 9 * 16 - 3;
                }
                if (y <= -3.0f)
                {
                    playSound = true;
                    timer = 3f;
                    rotate = true;
                    dead = true;
                }
            }
            if (playSound)
            {
                Instantiate(sfxWipeout);
                Instantiate(sfxNo);
                playSound = false;
            }
            if (rotate)
            {
                transform.Rotate(new Vector3(0, 0, 20)); // rotate the virus to show it died
            }

            // The respawn also enters from x = -15 on the left, the same as player one, with a
            // whole-number y from -1 to 4.
            if (y <= -mainCamera.orthographicSize - 3)
            {
                y = Random.Range(-1, 5);
                x = -15;
                respawn = true;
            }

            if (respawn)
            {
                rotate = false;
                transform.rotation = originalOrientation;
                if (x < -7)
                {
                    x += 0.1f;
                }
                else
                {
                    respawn = false;
                    dead = false;
                }

            }

            transform.position = new Vector3(x, y, z);
        }
    }

    void FixedUpdate()
    {
    }

    void GetInput()
    {
        if (!dead)
        {
            ySpeed -= downAccel;
            ySpeed += Input.GetAxisRaw("Vertical2") * upAccel;
        }
        else
        {
            // While dead the speed is pinned to -0.2, so a fall from -3 to -8 at size 5 takes 25
            // frames.
            ySpeed = -0.2f;
        }

        // During respawn no movement happens here, which keeps y fixed while x slides in.
        if (!respawn)
        {


            if (ySpeed < -0.2f)
                ySpeed = -0.2f;
            else if (ySpeed > 0.2f)
                ySpeed = 0.2f;

            if (slowTime == 0)
            {
                x += xSpeed * Input.GetAxisRaw("Horizontal2");
                y += ySpeed;
            }
            else
            {
                slowTime--;
                x += xSpeed * Input.GetAxisRaw("Horizontal2") / 2;
                y += ySpeed;
            }
            // Here the tilt is applied after moving, from the clamped speed.
            transform.Rotate(new Vector3(0, 0, 15 * ySpeed));
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Obstacle")
        {
            // Random.Range(0, 3) yields 0, 1 or 2, so exactly one ouch sound plays.
            int i = Random.Range(0, 3);
            if (i == 0)
                Instantiate(sfxOuch1);
            else if (i == 1)
                Instantiate(sfxOuch2);
            else if (i == 2)
                Instantiate(sfxOuch3);
            dead = true;
            rotate = true;
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player1")
        {
            print("poop");
            dead = true;
            rotate = true;
        }
    }

    public bool isDead()
    {
        return dead;
    }
}
