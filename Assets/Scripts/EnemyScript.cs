/*
 * Drives one spawned target. It hops toward the left along the ground line, shows a number from 1
 * to 8 on its child sprites, and is knocked away when the thrown die touches it while the die's
 * RollNum matches. A hit adds value times the new combo to the Click score and counts the hit. On
 * a chest it also starts the "Bonus" banner, and on a potion below 8 health it restores one point.
 * Once a struck target has flown past x 55 and its sound has ended, it resets the banner and
 * destroys itself.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	//Random Number for the enemy type
	public int hitNum;
	public float speed;

	//Shows the sprite when told to
	public Sprite hit1;
	public Sprite hit2;
	public Sprite hit3;
	public Sprite hit4;
	public Sprite hit5;
	public Sprite hit6;
	public Sprite hit7;
	public Sprite hit8;

	//Water Sprite
	public Sprite enemy1;

	public float timer;

	public int jumping;

	public int isHit;


    public int value;

    public int bonusHit;

    private Click clickScript;

    private MainGameScript mainScript;
    private PlayerScript playerScript;
    // Use this for initialization
    void Start () {
		// Float Range is inclusive, giving a speed from 40 to 49. The int Range upper bound is
		// exclusive, so hitNum is 1 to 8: a d6 can never hit a 7 or 8, and a d2 can hit only 1 or
		// 2.
		speed = Random.Range (40f, 49f);
		hitNum = Random.Range (1, 9);
		timer = 0f;
		isHit = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Chests are worth 250 before the combo multiplier and everything else 57; this is
        // recomputed from the tag every frame.
        if(gameObject.tag == "Chest")
        {
            value = 250;
        }
        else
        {
            value = 57;
        }

        mainScript = Camera.main.GetComponent<MainGameScript>();

        if (mainScript.gameOver == 0)
        {

            //Finds the correct sprite
            switch (hitNum)
            {

                case 1:
                    // GetComponentsInChildren also returns this object's own renderer, which is
                    // why the root sprite is set back to enemy1 after the switch. Cases 1 to 5
                    // pass true and so also reach inactive children, while cases 6 to 8 reach only
                    // active ones.
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>(true))
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit1;
                    }
                    break;
                case 2:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>(true))
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit2;
                    }
                    break;
                case 3:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>(true))
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit3;
                    }
                    break;
                case 4:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>(true))
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit4;
                    }
                    break;
                case 5:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>(true))
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit5;
                    }
                    break;
                case 6:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit6;
                    }
                    break;
                case 7:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit7;
                    }
                    break;
                case 8:
                    foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
                    {
                        child.GetComponent<SpriteRenderer>().sprite = hit8;
                    }
                    break;

            }


            //Water Sprite
            gameObject.GetComponent<SpriteRenderer>().sprite = enemy1;

            // With jumping at 1, the target moves left by its whole speed every frame, not scaled
            // by frame time.
            if (jumping == 1)
            {
                gameObject.transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
            }

            timer += Time.deltaTime;

        }

        //Resetting
        if (gameObject.transform.position.y < -2.2f && isHit == 0)
        {
            timer += Time.deltaTime;

            // Falling below the ground line y -2.2 while unhit clamps the target back to it and
            // clears its velocity. During play it then gets a fresh upward and leftward push, so
            // it keeps hopping left.
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, -2.2f, gameObject.transform.position.z);

            gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

            if (mainScript.gameOver == 0)
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 300f);

                // The left push scales with speed; for example, speed 45 gives a force of 135.
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * speed * 3);
            }

            timer = 0f;
        }

        //Destroy
        if (gameObject.transform.position.x > 55f && isHit == 1 && !gameObject.GetComponent<AudioSource>().isPlaying)
        {
            // This is reached only after a hit has sent the target right past x 55. Waiting for
            // the AudioSource to stop lets the hit sound finish first. The banner goes back to its
            // start at full alpha, ready for the next chest.
            bonusHit = 0;

            GameObject.Find("Bonus").transform.position = new Vector3(55, 1.9f, -20);
            GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color = new Color(GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.r, GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.g,
                GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.b, 1f);
            Destroy(gameObject);

        }

        //Bonus
        if (bonusHit == 1)
        {

            // While bonusHit is 1, the banner slides left 2.5 per frame until x is 31.5 or less,
            // and then the state moves to 2. Starting from 55, that takes 10 frames and stops at
            // 30.
            if (GameObject.Find("Bonus").transform.position.x > 31.5)
            {
                GameObject.Find("Bonus").transform.position = new Vector3(GameObject.Find("Bonus").transform.position.x - 2.5f, GameObject.Find("Bonus").transform.position.y, GameObject.Find("Bonus").transform.position.z);
            }

            if (GameObject.Find("Bonus").transform.position.x <= 31.5)
            {
                bonusHit = 2;
            }

        }

        if(bonusHit == 2)
        {
            // While bonusHit is 2, alpha drops 0.01 per frame, so from 1 the banner fades out over
            // 100 frames. This continues until this object is destroyed, which restores the alpha.
            GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color = new Color(GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.r, GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.g,
                GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.b, GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.a - 0.01f);
        }
    }

	void OnTriggerEnter2D(Collider2D other){

        clickScript = GameObject.Find("Dice").GetComponent<Click>();
        playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();

        // Only the die counts, and isHit keeps a target from scoring twice.
        if (other.name == "Dice"){

			if(isHit == 0){

                // For example, hitNum 4 is struck only during a throw whose RollNum is 4.
                if (hitNum == clickScript.RollNum)
                {

                    // Targets past x 43 cannot be struck, even by a matching throw.
                    if (gameObject.transform.position.x <= 43)
                    {

                        // Clearing velocity first makes the knock-back the same whatever hop is in
                        // progress. The strong right push then carries the target past x 55, where
                        // the destroy check removes it.
                        gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 1000f);

                        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 5000f);

                        isHit = 1;

                        clickScript.combo++;

                        // Combo goes up before scoring, so in one throw three ordinary targets
                        // score 57, 114 and 171, for 342 in total.
                        clickScript.score += value * clickScript.combo;

                        clickScript.hitCount++;

                        if (gameObject.tag == "Chest")
                        {
                            bonusHit = 1;
                        }

                        // Health is not raised when it is exactly 8.
                        if(gameObject.tag == "Potion" && playerScript.health != 8)
                        {
                            playerScript.health++;
                        }

                        gameObject.GetComponent<AudioSource>().Play();

                    }

                }
            }
		}

	}

}
