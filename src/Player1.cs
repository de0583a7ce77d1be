/*
 * Moves player one's character from the Vertical and Horizontal axes with a steadily falling
 * vertical speed, keeps it inside the camera view, and runs a die, fall and slide-in respawn
 * cycle. Update calls GetInput to change x and y, then clamps, then checks for death and respawn,
 * and finally writes x, y and z to the transform, so the position lives in these fields rather
 * than in the transform. Obstacle triggers and collisions with player two set the same dead and
 * rotate flags. The whole update is skipped while the game manager reports pause.
 */
using UnityEngine;

public class Player1 : MonoBehaviour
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
        mainCamera = Camera.main;
        rigid = GetComponent<Rigidbody2D>();
        gameManager = FindObjectOfType<GameManagerScript>();
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        basexSpeed = 0.2f;
        baseySpeed = 0.1f;
        xSpeed = basexSpeed;
        ySpeed = baseySpeed;
        slowTime = 0;
        downAccel = 0.01f;
        upAccel = 0.05f;
        originalOrientation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            GetInput();

            // Bounds apply only while alive, which lets the respawn slide start at x = -15,
            // outside the left limit.
            if (!dead)
            {
                // The bounds are handled in this order. A value of size/9*16 is the
                // half-width for a 16:9 view, e.g. size 5 gives 8.89.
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
                Instantiate(sfxNo);
                Instantiate(sfxWipeout);
                playSound = false;
            }
            if (rotate)
            {
                transform.Rotate(new Vector3(0, 0, 20)); // rotate the virus to show it died
            }

            // This is reached only after falling; with size 5 the reset line is y = -8.
            // Random.Range on ints excludes the maximum, so y restarts at a whole number from -1
            // to 4.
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
                // The character slides right by 0.1 per frame. From -15 that takes about 80 frames
                // before dead clears at x >= -7.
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
            // Each frame pulls the speed down by 0.01 and adds 0.05 per unit of axis. Holding up
            // nets +0.04 per frame, so from 0.1 the speed reaches the 0.2 cap in three frames.
            ySpeed -= downAccel;
            ySpeed += Input.GetAxisRaw("Vertical") * upAccel;
        }
        else
        {
            ySpeed = -0.2f;
        }

        if (!respawn)
        {


            if (ySpeed < -0.2f)
                ySpeed = -0.2f;
            else if (ySpeed > 0.2f)
                ySpeed = 0.2f;

            // The tilt accumulates at 15 times the speed, which is at most 3 degrees per frame.
            transform.Rotate(new Vector3(0, 0, 15 * ySpeed));
            if (slowTime == 0)
            {
                x += xSpeed * Input.GetAxisRaw("Horizontal");
                y += ySpeed;
            }
            else
            {
                slowTime--;
                x += xSpeed * Input.GetAxisRaw("Horizontal") / 2;
                y += ySpeed;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Obstacle")
        {
            int i = Random.Range(0, 3);
            if (i == 0)
                Instantiate(sfxOuch1);
            else if (i == 1)
                Instantiate(sfxOuch2);
            else if (i == 2)
                Instantiate(sfxOuch3);
            // Obstacle hits leave playSound unset, so only the ouch sound plays before the fall.
            dead = true;
            rotate = true;
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player2")
        {
            print("hooh");
            dead = true;
            rotate = true;
        }
    }

    public bool isDead()
    {
        return dead;
    }
}
