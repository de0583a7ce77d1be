using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class introScript : MonoBehaviour {

    Animator anim;
    int scene;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        scene = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space))
        {
            scene++;
            // The Animator's "sceneNum" integer follows each Space press, so transitions can key
            // on panel index.
            anim.SetInteger("sceneNum", scene);
        }
	}
}
