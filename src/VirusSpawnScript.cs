/*
 * Lets each player buy units with tokens. Every unpaused frame it picks fresh spawn points near
 * the Email and Fire transforms, then checks the buy buttons. A purchase instantiates that side's
 * prefab, charges UIManager, and records the type in lastSpawn. The new unit reads lastSpawn
 * through GetVirusType to choose its stats. Player one spawns on the Email side and player two on
 * the Fire side.
 */
using UnityEngine;

// spawns viruses and charges players' points for them

public class VirusSpawnScript : MonoBehaviour {

    float xLeft, xRight, yLeft, yRight, zLeft, zRight;
    public GameObject Virus, Virus2;
    public Transform Email, Fire;
    UIManager uiManager;
    Vector3 leftSpawn, rightSpawn;
    GameManagerScript gameManager;
    int lastSpawn;
    public GameObject sfx;

    // Use this for initialization
    void Start ()
    {
        uiManager = FindObjectOfType<UIManager>();
        gameManager = FindObjectOfType<GameManagerScript>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!gameManager.GetPaused())
        {
            // compute spawn positions
            xLeft = Email.position.x;
            // The y offset is drawn from -0.5 to 0.75 each frame, so each purchase lands at a
            // slightly different height.
            yLeft = Email.position.y + Random.Range(-0.5f, 0.75f);
            zLeft = Email.position.z;

            xRight = Fire.position.x;
            yRight = Fire.position.y + Random.Range(-0.5f, 0.75f);
            zRight = Fire.position.z;

            leftSpawn = new Vector3(xLeft, yLeft, zLeft);
            rightSpawn = new Vector3(xRight, yRight, zRight);

            GetInput();
        }
	}

    void GetInput()
    {
        // This is one else-if chain, so at most one purchase happens per frame, and player one's
        // buttons win over player two's. Prices are virus 50, bot 150, pasta 100, spam 100 and
        // horse 200.
        if (Input.GetButtonDown("Virus"))
        {
            // The balance check comes before the charge, so a purchase never takes the count below
            // zero. With 120 tokens a bot is refused, while pasta leaves 20.
            if (uiManager.GetPoints(1) >= 50)
            {
                // lastSpawn is set after Instantiate. This still works because Unity runs the new
                // object's Start later, not inside Instantiate.
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -50);
                lastSpawn = 0;
                Instantiate(sfx);
            }
        }
        else if (Input.GetButtonDown("Bot"))
        {
            if (uiManager.GetPoints(1) >= 150)
            {
                // The same prefab serves every type, and lastSpawn alone tells the new unit it is
                // a bot.
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -150);
                lastSpawn = 1;
                Instantiate(sfx);
            }
        }
        else if (Input.GetButtonDown("Pasta"))
        {
            if (uiManager.GetPoints(1) >= 100)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -100);
                Instantiate(sfx);
                lastSpawn = 2;
            }
        }
        else if (Input.GetButtonDown("Spam"))
        {
            if (uiManager.GetPoints(1) >= 100)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -100);
                Instantiate(sfx);
                lastSpawn = 3;
            }
        }
        else if (Input.GetButtonDown("Horse"))
        {
            if (uiManager.GetPoints(1) >= 200)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -200);
                Instantiate(sfx);
                lastSpawn = 4;
            }
        }
        ///////////////////////////////////////// P2
        else if (Input.GetButtonDown("Virus2"))
        {
            // Player two's chain mirrors player one's with the same prices, charging player 2 and
            // spawning Virus2 at the Fire side.
            if (uiManager.GetPoints(2) >= 50)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -50);
                Instantiate(sfx);
                lastSpawn = 0;
            }
        }
        else if (Input.GetButtonDown("Bot2"))
        {
            if (uiManager.GetPoints(2) >= 150)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -150);
                Instantiate(sfx);
                lastSpawn = 1;
            }
        }
        else if (Input.GetButtonDown("Pasta2"))
        {
            if (uiManager.GetPoints(2) >= 100)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -100);
                Instantiate(sfx);
                lastSpawn = 2;
            }
        }
        else if (Input.GetButtonDown("Spam2"))
        {
            if (uiManager.GetPoints(2) >= 100)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -100);
                Instantiate(sfx);
                lastSpawn = 3;
            }
        }
        else if (Input.GetButtonDown("Horse2"))
        {
            if (uiManager.GetPoints(2) >= 200)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                Instantiate(sfx);
                uiManager.IncrementPoints(2, -200);
                lastSpawn = 4;
            }
        }
    }

    /// <summary>
    /// Holds the type of the most recent purchase by either player, which is 0 before any purchase.
    /// </summary>
    public int GetVirusType()
    {
        return lastSpawn;
    }
}
