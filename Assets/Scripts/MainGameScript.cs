/*
 * Holds the gameOver flag that other scripts read, and runs the end sequence once it becomes 1. It
 * plays the game-over object, raises the "Results" panel and reloads the scene on Return.
 */
using UnityEngine;

public class MainGameScript : MonoBehaviour {

    public int gameOver;

    public int justStoped;

    public GameObject gameoversfx;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Both checks run in the same frame, taking justStoped from 0 to 1 to 5. The sound object
        // is created once, and state 5 blocks any repeat.
        if(gameOver == 1 && justStoped == 0)
        {
            justStoped = 1;
        }

        if(gameOver == 1 && justStoped == 1)
        {
            Instantiate(gameoversfx);
            justStoped = 5;
        }

        if(justStoped == 5)
        {
            if(GameObject.Find("Results").transform.position.y < 4.8f)
            {
                // The panel rises 5.2 per frame and is then clamped to 4.8.
                GameObject.Find("Results").transform.position = new Vector3(9, GameObject.Find("Results").transform.position.y + 5.2f, -45);
            }

            if(GameObject.Find("Results").transform.position.y > 4.8f)
            {
                GameObject.Find("Results").transform.position = new Vector3(9, 4.8f, -45);
            }

            if(Input.GetKeyDown(KeyCode.Return))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

        }

        // Quitting works at any time, not only after game over.
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Q))
        {
            Application.Quit();
        }

    }
}
