using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The die is rolled only while gameOver is 0.
/// </summary>
public class RollDice : MonoBehaviour {

	public int rollNum; 		// to used to display sprites of diefferent done sides.
	public Sprite hit1;
	public Sprite hit2;
	public Sprite hit3;
	public Sprite hit4;
	public Sprite hit5;
	public Sprite hit6;
	public Sprite hit7;
	public Sprite hit8;
	public Sprite none;			// empty dice sprite image
	Click clickScript;
	MainGameScript mainScript;

	void Start ()
	{
		rollNum = 1;			
	}
	
	// Update is called once per frame
	void Update () 
	{
		mainScript = Camera.main.GetComponent<MainGameScript> ();

		if (mainScript.gameOver == 0)
		{
			clickScript = GameObject.Find ("Dice").GetComponent<Click> (); 		//call reference to script Click to access public variable from there
			// if player press c or arrow key up, roll dice with number 1 - number of sides from the current shown
			if (Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.C))
			{
				// The sprite is cleared and the result is shown only as text.
				gameObject.GetComponent<SpriteRenderer>().sprite = none;  		// display as empty dice.
				// The integer Random.Range excludes its upper bound, hence the +1. A diceType of 6
				// gives 1 to 6, and diceType must be at least 1.
				rollNum = Random.Range(1, clickScript.diceType + 1); 			// roll dice between 1 to the number that user selected
				gameObject.GetComponent<AudioSource>().Play();					// when player click up key, audio played	
				GameObject.Find("DiceNum").GetComponent<Text>().text = rollNum.ToString();		// display as the text 
			}
		}


	}
}
