/*
 * Counts hits on a player's inbox and ends the match. Opposing viruses that touch the inbox raise
 * health, which drives the health bar animator. Past a threshold, the inbox spawns the fanfare and
 * then loads the other player's win scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InboxScript : MonoBehaviour
{
    float health = 0;
    bool attacked = false;
    public GameObject healthbar;
    public GameObject particle;
    public GameObject fanfare;
    public GameObject sfxHPDamaged;
    Animator anim;
    int frameCount;
    int oldFrameCount;

    // Use this for initialization
    void Start()
    {
        oldFrameCount = Time.frameCount;
        anim = healthbar.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // health only rises, by 2 per hit from 0. The eighth hit brings it to 16 and the ninth to
        // 18, the first value that ends the match.
        if(health > 16)
        {
            if(tag == "Player1")
            {
                Instantiate(fanfare);
                SceneManager.LoadScene("PlayerTwoWins");
            }
            else
            {
                Instantiate(fanfare);
                SceneManager.LoadScene("PlayerOneWins");
            }
        }
        else
        {
            anim.SetFloat("HP", health);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Each inbox reacts only to the other side's virus tag. The virus is destroyed, and a
        // particle spawns at the inbox.
        if (this.tag == "Player1")
        {
            if (col.tag == "virus2")
            {
                health += 2;
                Instantiate(sfxHPDamaged);
                Destroy(col.gameObject);
                Instantiate(particle, transform.position, transform.rotation);
            }
        }
        else if (this.tag == "Player2")
        {
            
            if (col.tag == "virus")
            {
                health += 2;
                Instantiate(sfxHPDamaged);
                Destroy(col.gameObject);
                Instantiate(particle, transform.position, transform.rotation);
            }
        }
    }
}
