/*
 * Keeps its object alive across scene loads, such as the win-scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FanfareScript : MonoBehaviour {

    void Start () {
        DontDestroyOnLoad (gameObject);
    }
	
	void Update () {
	}
}
