/*
 * Holds both players' token counts, reprints them to their Text labels every frame, and lets the
 * spawner read and change them by player number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    // Point Counters
    public int pOnePoints, pTwoPoints;
    public Text pOnePointsText, pTwoPointsText;

    // Use this for initialization
    void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        pOnePointsText.text = "P1 TOKENS: " + pOnePoints;
        pTwoPointsText.text = "P2 TOKENS: " + pTwoPoints;
    }

    public void IncrementPoints(int _whichPlayer, int _points)
    {
        // Any number other than 1 selects player two, and negative amounts subtract.
        if(_whichPlayer == 1)
        {
            pOnePoints += _points;
        }
        else
        {
            pTwoPoints += _points;
        }
    }

    public int GetPoints(int _whichPlayer)
    {
        // The same rule applies here: anything but 1 reads player two.
        if (_whichPlayer == 1)
        {
            return pOnePoints;
        }
        else
        {
            return pTwoPoints;
        }
    }

}
