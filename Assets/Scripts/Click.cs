/*
 * Throws a die sprite across the field on X or Space and keeps the score, combo and roll counts,
 * along with the dice-type HUD. A throw puts the die at its start point, pushes it right under
 * gravity and copies the rolled number from the RollDice component on "DiceIcon" into RollNum.
 * Enemy scripts compare their hitNum with RollNum and, on a hit, add to score, combo and hitCount
 * here. A throw ends when the die passes x 50: the die goes back, the combo is folded into
 * largestCombo and another throw is allowed. Input and movement stop once MainGameScript.gameOver
 * is nonzero, but the result labels keep updating.
 */
using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour {

    private Rigidbody2D diceRB;

    public int count;

    public GameObject[] spaces;

    public float timer;

    /// <summary>
    /// 0 while the die waits and 1 during a throw; it gates both new throws and dice-type changes.
    /// </summary>
    private int rolled;

    public GameObject diceIcon;

    public Sprite d6IconSprite;
    public Sprite d8IconSprite;
    public Sprite d2IconSprite;

    public Sprite d6Sprite;
    public Sprite d8Sprite;
    public Sprite d2Sprite;

    private RollDice rollScript;

    /// <summary>
    /// Face number for the current throw, read by the enemy scripts to decide whether the die hits
    /// them.
    /// </summary>
    public int RollNum;

    public int diceNum = 6;
    /// <summary>
    /// Number of faces on the selected die; the switches below handle only 6, 8 and 2.
    /// </summary>
    public int diceType = 6;

    public int score;

    /// <summary>
    /// Hits scored during the current throw; each hit's value is multiplied by it, and it returns
    /// to 0 when the throw ends.
    /// </summary>
    public int combo;

    public int largestCombo;
    public int hitCount;
    public int rollCount;

    public float Perc;

    private MainGameScript mainScript;


    // Use this for initialization
    void Start () {

        diceRB = gameObject.GetComponent<Rigidbody2D>();
        spaces = GameObject.FindGameObjectsWithTag("Spaces");
        score = 0;

    }

	// Update is called once per frame
	void Update () {

        // Looked up again every frame; gameOver 0 means play is running.
        mainScript = Camera.main.GetComponent<MainGameScript>();

        if (mainScript.gameOver == 0)
        {

            if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Space))
            {

                // A new throw can start only when none is in flight, so pressing the keys
                // mid-throw does nothing.
                if (rolled == 0)
                {
                    diceRB = gameObject.GetComponent<Rigidbody2D>();

                    gameObject.transform.position = new Vector3(-25f, 1, -15f);

                    gameObject.transform.rotation = new Quaternion(0f, 0f, Random.Range(0, 350), Random.Range(0, 360));

                    // The large push together with gravity scale 10 makes the die arc right until
                    // it passes the x 50 end check below.
                    gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 60000f);
                    gameObject.GetComponent<Rigidbody2D>().gravityScale = 10f;

                    rollScript = GameObject.Find("DiceIcon").GetComponent<RollDice>();

                    RollNum = rollScript.rollNum;
                    rolled = 1;
                    rollCount++;
                }
            }

            // End of throw: the die is parked at its start with no velocity and no gravity, so it
            // waits there until the next throw.
            if (gameObject.transform.position.x >= 50f && rolled == 1)
            {
                gameObject.transform.position = new Vector3(-25f, 1, -15f);

                gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                rolled = 0;

                // Puts the camera back to the identity rotation.
                Camera.main.transform.localRotation = new Quaternion(0f, 0f, 0f, 1f);

                // For example, combo 3 with largestCombo 2 raises largestCombo to 3 before combo
                // is cleared.
                if (combo > largestCombo)
                {
                    largestCombo = combo;
                }

                combo = 0;
            }


            // The "000000000" format pads the score to nine digits, so 570 shows as 000000570.
            GameObject.Find("Score").GetComponent<Text>().text = score.ToString("000000000");

            //DiceType
            if (rolled == 0 && Input.GetKeyDown(KeyCode.RightArrow))
            {
                // Right arrow cycles 6 → 8 → 2 → 6 and left arrow cycles the other way, and only
                // between throws.
                switch (diceType)
                {

                    case 6:
                        diceType = 8;
                        break;

                    case 8:
                        diceType = 2;
                        break;

                    case 2:
                        diceType = 6;
                        break;

                }
            }

            if (rolled == 0 && Input.GetKeyDown(KeyCode.LeftArrow))
            {
                switch (diceType)
                {

                    case 6:
                        diceType = 2;
                        break;

                    case 8:
                        diceType = 6;
                        break;

                    case 2:
                        diceType = 8;
                        break;

                }
            }


            switch (diceType)
            {

                case 6:

                    gameObject.GetComponent<SpriteRenderer>().sprite = d6Sprite;

                    // If the held number cannot appear on the newly chosen die, a new one is drawn
                    // with an upper bound of diceType + 1, which is exclusive for ints. For
                    // example, RollNum 7 after switching to d6 becomes a value from 1 to 6. This
                    // relies on rollScript, which is looked up when a throw starts.
                    if (RollNum > diceType)
                    {
                        rollScript.rollNum = Random.Range(1, diceType + 1);
                        RollNum = rollScript.rollNum;
                    }

                    GameObject.Find("TypeIcon").GetComponent<SpriteRenderer>().sprite = d6IconSprite;
                    GameObject.Find("OutOf").GetComponent<Text>().text = "/" + diceType.ToString();

                    break;

                case 8:

                    gameObject.GetComponent<SpriteRenderer>().sprite = d8Sprite;

                    if (RollNum > diceType)
                    {
                        rollScript.rollNum = Random.Range(1, diceType + 1);
                        RollNum = rollScript.rollNum;
                    }

                    GameObject.Find("TypeIcon").GetComponent<SpriteRenderer>().sprite = d8IconSprite;
                    GameObject.Find("OutOf").GetComponent<Text>().text = "/" + diceType.ToString();

                    break;

                case 2:

                    gameObject.GetComponent<SpriteRenderer>().sprite = d2Sprite;

                    if (RollNum > diceType)
                    {
                        rollScript.rollNum = Random.Range(1, diceType + 1);
                        RollNum = rollScript.rollNum;
                    }

                    GameObject.Find("TypeIcon").GetComponent<SpriteRenderer>().sprite = d2IconSprite;
                    GameObject.Find("OutOf").GetComponent<Text>().text = "/" + diceType.ToString();

                    break;

            }
        }

        // These result labels sit outside the gameOver check, so they still show current values
        // after play stops.
        GameObject.Find("RollsR").GetComponent<Text>().text = rollCount.ToString();
        GameObject.Find("HitsR").GetComponent<Text>().text = hitCount.ToString();
        GameObject.Find("ScoreR").GetComponent<Text>().text = score.ToString("000000000");
        GameObject.Find("ComboR").GetComponent<Text>().text = largestCombo.ToString();

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger contact except the object named "Player" restarts the clip and lifts the
        // camera 0.08, so several contacts in a row stack into a small shake.
        if(other.name != "Player")
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().Play();

            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.08f, -50 );
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Leaving any trigger snaps the camera back to its fixed home position, which undoes the
        // lifts above.
        Camera.main.transform.position = new Vector3(9.7f, 5.5f, -50);
    }

}
