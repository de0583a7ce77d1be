/*
 * Plays the intro dialogue as typewriter text, adding one character of the current line each
 * frame. Space jumps to the next line and clears the text, and the ninth press loads the title
 * screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class textScript : MonoBehaviour {

    Text text;
    string[] lines;
    int i;
    int scene = 0;
    bool moved = false;

    // Use this for initialization
    void Start () {
        i = 0;
        text = GetComponent<Text>();

        // The ten entries cover scene values 0 to 9, and reaching 9 loads the title screen.
        lines = new string[10];
        lines[0] = "Your name is Joe Avery Gee, A.K.A. Websurfer Dude, the greatest websurfer of all time";
        lines[1] = "Your job is to protect the citizens of the planet from the dark side of the web";
        lines[2] = "\"Joe! Is Joe in here?\"";
        lines[3] = "\"I'm here\"";
        lines[4] = "\"Joe, somebody is infiltrating our email server. We're not sure who they are, but";
        lines[5] = "\"by their hacking prowess I can bet it's 'Subscript Kid'\"";
        lines[6] = "\"LMAO ᵘ ᵐᵃᵈ ᵇʳᵒ? ᵈᵒ ʸᵒᵘ ᵉᵛᵉⁿ ˢᶜʳⁱᵖᵗ?\"";
        lines[7] = "\"OK. Leave it to me. And next time don't call me Joe, dad.\"";
        lines[8] = "\"Call me-\"";
        lines[9] = "";
    }
	
	// Update is called once per frame
	void Update () {
		if(scene == 2 && !moved)
        {
            // This runs once, when the third line (index 2) begins, and moves the text 348 units
            // down.
            transform.position = new Vector3(transform.position.x, transform.position.y - 348, transform.position.z);
            moved = true;
        }

        if(Input.GetKeyDown(KeyCode.Space))
        {
            scene++;
            i = 0;
            text.text = "";
            if(scene == 9) SceneManager.LoadScene("TitleScreen");
        }

        displayText(lines[scene]);
    }

    void displayText(string line)
    {
        // i indexes the next character, so an 80-character line takes 80 frames to appear. Space
        // resets i to 0 even mid-line.
        if(i < line.Length)
        {
            text.text = text.text + line[i];
            i++;
        }
    }
}
