using UnityEngine;

public class Tutorial : MonoBehaviour {

	Click clickScript;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		clickScript = GameObject.Find ("Dice").GetComponent<Click> (); 		//call reference to script Click to access public variable from there
		// This is checked every frame. Once hitCount reaches 3 or more, the scene at build index 2
		// loads.
		if (clickScript.hitCount >= 3)
		{
			Application.LoadLevel (2); 	// after hit count is 3, go to tutorial scene
		}
	}
}
