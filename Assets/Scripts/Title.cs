using UnityEngine;

public class Title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Return))
		{
			// Loads the scene at build index 1.
			Application.LoadLevel (1); 		// if player press enter then load game scene
		}
		
	}

	
}
