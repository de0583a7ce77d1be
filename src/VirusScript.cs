/*
 * Runs one spawned unit. Start takes its type from the spawner's last purchase and sets its
 * animator, health, attack and speed, and Update steps it toward the other side every 40 frames.
 * Touching an opponent halts it through OnTriggerStay2D and damages opposing units. At zero health
 * the unit is removed and leaves a resetter that sets halted units moving again. Type 4 never
 * halts, never loses health and never blocks others.
 */
using UnityEngine;

public class VirusScript : MonoBehaviour
{
    float x, y, z, speed;
    int frameCount, oldFrameCount;
    int health, attack, virusType;
    bool moving;
    public GameObject resetter;
    public GameObject particle;
    public GameObject sfxAttack;
    GameObject enemy;
    public RuntimeAnimatorController virus, bot, pasta, spam, horse;
    Animator anim;
    GameManagerScript gameManager;
    VirusSpawnScript spawnScript;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        gameManager = FindObjectOfType<GameManagerScript>();
        spawnScript = FindObjectOfType<VirusSpawnScript>();
        virusType = spawnScript.GetVirusType();

        if (virusType == 0) // if it's a virus
        {
            anim.runtimeAnimatorController = virus;
            health = 5; attack = 1; speed = 0.75f;
        }
        else if (virusType == 1) // if it's a bot
        {
            anim.runtimeAnimatorController = bot;
            health = 20; attack = 1; speed = 0.2f;
        }
        else if (virusType == 2) // it's pasta
        {
            anim.runtimeAnimatorController = pasta;
            health = 1; attack = 10; speed = 0.5f;
        }
        else if (virusType == 3) // it's spam
        {
            anim.runtimeAnimatorController = spam;
            health = 10; attack = 1; speed = 0.5f;
        }
        else if (virusType == 4) // it's horse
        {
            anim.runtimeAnimatorController = horse;
            health = 100; attack = 0; speed = 0.5f;
        }

        // A type outside 0 to 4 leaves health at 0, so Update destroys the unit at once. The
        // collider width varies from 0.1 to 1.1, so units meet at different spacings.
        float width = Random.Range(0.1f, 1.1f);
        GetComponent<BoxCollider2D>().size = new Vector2(width, 1.28f);
        oldFrameCount = Time.frameCount;
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            frameCount = Time.frameCount;
            if (health <= 0)
            {
                // Destroy is deferred to the end of the frame, so transform.position is still
                // usable below.
                Destroy(gameObject);
                Instantiate(resetter, transform.position, transform.rotation);
                Instantiate(particle, transform.position, transform.rotation);
            }

            if (moving)
            {
                // The unit moves in steps: speed 0.75 advances 0.75 units every 40 frames, or 2.25
                // units per 120 frames. A unit tagged virus goes right, and any other tag goes
                // left.
                if (frameCount >= oldFrameCount + 40)
                {
                    if (tag == "virus")
                        x += speed;
                    else
                        x -= speed;
                    oldFrameCount = frameCount;
                }
            }
            else
            {
            }
            transform.position = new Vector3(x, y, z);
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {

        if ((col.tag == "virus2" && tag == "virus") || (col.tag == "virus" && tag == "virus2") || (col.tag == "Player1" && tag == "virus2") || (col.tag == "Player2" && tag == "virus"))
        {
            if (virusType != 4)
            {
                // Players halt the unit without taking damage. Opposing non-horse units halt it
                // and take attack damage on each physics step the overlap lasts. Resetting
                // oldFrameCount restarts the 40-frame wait.
                if ((col.tag == "virus" && col.gameObject.GetComponent<VirusScript>().GetVirusType() != 4) || (col.tag == "virus2" && col.gameObject.GetComponent<VirusScript>().GetVirusType() != 4) || col.tag == "Player1" || col.tag == "Player2")
                {
                    moving = false;
                    if (col.tag == "virus" || col.tag == "virus2")
                        col.gameObject.GetComponent<VirusScript>().TakeDamage(attack);
                    oldFrameCount = frameCount;
                    enemy = col.gameObject;
                }
            }
        }
        else if (col.tag == "resetter")
        {
            moving = true;
        }
    }

    public void TakeDamage(int _damage)
    {
        // For example, a bot at 20 health dies after two calls with pasta's attack of 10. Horses
        // keep their health but still play the hit sound.
        if(virusType != 4)
            health -= _damage;
        Instantiate(sfxAttack);
    }

    public int Attack()
    {
        return attack;
    }

    public int GetVirusType()
    {
        return virusType;
    }

}
