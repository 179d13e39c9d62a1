using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame this drives the red hit flash and picks the health sprite from the current health
/// value.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public int isInjured;		// check if player had contact with an enemy
	public float injTimer;		// add up deltatime in order to calculate the time elapsed after player had contact with an enemy
	public int health = 8;		// show player's health
	public Sprite hit1;			// this is sprite image of 1 health
	public Sprite hit2;			// this is sprite image of 2 health
	public Sprite hit3;			// this is sprite image of 3 health
	public Sprite hit4;			// this is sprite image of 4 health
	public Sprite hit5;			// this is sprite image of 5 health 
	public Sprite hit6;			// this is sprite image of 6 health
	public Sprite hit7;			// this is sprite image of 7 health 
	public Sprite hit8;			// this is sprite image of 8 health ( no hit )
	public Sprite none;			// NONE sprite image
    EnemyScript enemyScript;	// call reference to enemyScript to access public variable from there
	MainGameScript mainScript;	// call reference to MainGameScript to access public variable from there

	void Start ()
	{
		isInjured = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Looked up every frame, so the main camera must carry a MainGameScript.
		mainScript = Camera.main.GetComponent<MainGameScript>();

        // While isInjured is 1 the player stays red and injTimer keeps counting.
        if (isInjured == 1)
        {
            injTimer += Time.deltaTime;		//time after player had contact with an enemy
            gameObject.GetComponent<SpriteRenderer>().color = Color.red;		//player will turn red to indicate that it had contact with an enemy
		        // if the time elapsed after collision  >= 0.4 seconds then
                if (injTimer >= 0.4f)
                {
                    // After 0.4 seconds (about 24 frames at 60 fps) the colour is restored and the
                    // timer is reset, so the next hit starts from zero.
                    gameObject.GetComponent<SpriteRenderer>().color = Color.white;	//player turns white again.
                    injTimer = 0;
                    isInjured = 0;
                }
        }
		// show the sprite based on the amount of health the player has. 
        switch (health)
        {
            // Health values outside 0 to 8 match no case, so the health sprite is left as it was.
            case 1:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit1;
                break;

            case 2:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit2;
                break;

            case 3:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit3;
                break;
            
            case 4:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit4;
                break;

            case 5:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit5;
                break;

            case 6:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit6;
                break;

            case 7:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit7;
                break;

            case 8:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = hit8;
                break;

            // if player's health equal to 0 then show none 
            case 0:
                GameObject.Find("health").GetComponent<SpriteRenderer>().sprite = none;
                // This is set on every frame while health stays at 0. RollDice stops reading keys
                // once gameOver is not 0.
                mainScript.gameOver = 1;	// game over
                break;
        } // end of switch
	}
    // collision with enemy 
	void OnTriggerEnter2D(Collider2D other)
    {
        // This is fetched before the tag check, so it runs for any collider that enters.
        enemyScript = other.GetComponent<EnemyScript>();
        if (other.tag == "Enemy")
        {
			isInjured = 1;		// player has been inflicted an injury
            // Each trigger entry costs one health. Starting from 8, eight hits bring it to 0.
            health--;  			// and their health is then decreased
			// Stopping first makes Play restart the clip from the beginning if it is still
			// playing.
			gameObject.GetComponent<AudioSource>().Stop();		// at impact, audio is stopped to prevent conflict with the audio over time.
			gameObject.GetComponent<AudioSource>().Play(); 		// impact audio is played
			// after impact with enemy, enemy will experience force and fly towards left and up
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 3000);		
		    // Both forces apply in the same step and add up to a push to the left and slightly
		    // upward.
		    other.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 300);
        }   
    } // end of collision with enemy
	
	// when enemy leaves
	void OnTriggerExit2D(Collider2D other)
	{
	        if (other.tag == "Enemy")
	        {
	            // The enemy is removed only when it leaves the trigger, after the push has moved
	            // it out.
	            Destroy (other.gameObject);	// enemy is destroyed
	        }
	}	
}
