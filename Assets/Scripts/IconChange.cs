using UnityEngine;

/// <summary>
/// Holds a die reference, icon sprites and a type, but has no behaviour of its own.
/// </summary>
public class IconChange : MonoBehaviour {

    public GameObject Dice;

    public Sprite d6Icon;
    public Sprite d8Icon;
    public Sprite d2Icon;

    public int diceType = 6;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
