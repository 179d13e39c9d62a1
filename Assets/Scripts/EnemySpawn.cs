/*
 * While play runs, counts game time for the HUD and the results screen and spawns one prefab at
 * the right edge each interval. The interval shortens as time passes.
 */
using UnityEngine;
using UnityEngine.UI;

//Spawns enemies in intervals
public class EnemySpawn : MonoBehaviour {

    public float SpawnTimer;
    public float LevelTimer;
    public float GameTimer;

    //Shrinks the spawn interval every 14.2 seconds
    public float level;

    //Enemies
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    public GameObject enemy_4;

    public GameObject chest;

    public GameObject potion;

    //Whichenemy is spawned
    public int randSpawn;

    //Spaces in the array
    public GameObject[] pieces;

    private MainGameScript mainScript;

	// Use this for initialization
	void Start () {
        pieces = GameObject.FindGameObjectsWithTag("Pieces");

        //Initialized the level at 1 so its not 0
        level = 1f;
    }
	
	// Update is called once per frame
	void Update () {

        mainScript = Camera.main.GetComponent<MainGameScript>();

        if (mainScript.gameOver == 0)
        {
            // All three timers advance only while gameOver is 0, so the shown time freezes at game
            // over.
            SpawnTimer += Time.deltaTime;
            LevelTimer += Time.deltaTime;
            GameTimer += Time.deltaTime;

            GameObject.Find("Time").GetComponent<Text>().text = GameTimer.ToString("F1");
            GameObject.Find("TimeR").GetComponent<Text>().text = GameTimer.ToString("F1");

            // The interval is level × 5.5 seconds, which is 5.5 s at the start.
            if (SpawnTimer >= (level * 5.5f))
            {
                // The int draw gives 1 to 23, split 5, 5, 5, 4, 1 and 3 across enemy_1, enemy_2,
                // enemy_3, enemy_4, chest and potion. A chest therefore comes in 1 draw out of 23.
                randSpawn = Random.Range(1, 24);

                if (randSpawn >= 1 && randSpawn < 6)
                {
                    GameObject newEnemy = Instantiate(enemy_1);
                    // Every spawn appears at x 55 on the ground line y -2.2, the same line the
                    // target scripts clamp to when they land.
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                if (randSpawn >= 6 && randSpawn < 11)
                {
                    GameObject newEnemy = Instantiate(enemy_2);
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                if (randSpawn >= 11 && randSpawn < 16)
                {
                    GameObject newEnemy = Instantiate(enemy_3);
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                if (randSpawn >= 16 && randSpawn <= 19)
                {
                    GameObject newEnemy = Instantiate(enemy_4);
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                if (randSpawn > 19 && randSpawn <= 20)
                {
                    GameObject newEnemy = Instantiate(chest);
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                if (randSpawn > 20 && randSpawn <= 23)
                {
                    GameObject newEnemy = Instantiate(potion);
                    newEnemy.transform.position = new Vector3(55, -2.2f, -5);
                }

                SpawnTimer = 0f;
            }

            // Every 14.2 s, level drops 0.05, which shortens the interval by 0.275 s. Dropping
            // stops once level is at or below 0.5, so the interval bottoms out near 2.75 s.
            if (LevelTimer >= 14.2f && level > 0.5f)
            {
                level -= 0.05f;
                LevelTimer = 0f;
            }
        }

    }
}
