/*
 * Makes this pupil hop and take the look of the latest marble type collected. For each type it
 * keeps a redeemed count. When Main.main's collected count moves above it, the pupil gets a
 * velocity with random x in -1..1 and y 0.5, plus a colour and scale for that type, and the
 * redeemed count catches up.
 */
using UnityEngine;

public class PupilScript : MonoBehaviour
{
    private int DefaultMarblesRedeemed;
    private int BlueMarblesRedeemed;
    private int GreenMarblesRedeemed;
    private int RedMarblesRedeemed;
    private float RandomFactor;
    // Start is called before the first frame update
    void Start()
    {
        DefaultMarblesRedeemed = 0;
        BlueMarblesRedeemed = 0;
        GreenMarblesRedeemed = 0;
        RedMarblesRedeemed = 0;
        RandomFactor = 0;
        GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
        GetComponent<SpriteRenderer>().color = Color.black;
    }

    // Update is called once per frame
    void Update()
    {
        // Zeroing the redeemed counts on restart lets the comparisons below start again from zero.
        if(Main.main.RESTART == true)
        {
            DefaultMarblesRedeemed = 0;
            BlueMarblesRedeemed = 0;
            GreenMarblesRedeemed = 0;
            RedMarblesRedeemed = 0;
        }
        if (Main.main.DefaultMarblesCollected > DefaultMarblesRedeemed) //round default marbles
        {
            RandomFactor = Random.Range(-1f, 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(RandomFactor, 0.5f);
            GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            GetComponent<SpriteRenderer>().color = Color.black;
            // Adding the difference sets the redeemed count equal to the collected one, so several
            // catches in a single frame give one hop.
            DefaultMarblesRedeemed += Main.main.DefaultMarblesCollected - DefaultMarblesRedeemed;
        }
        if (Main.main.BlueMarblesCollected > BlueMarblesRedeemed) //blue marbles
        {
            RandomFactor = Random.Range(-1f, 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(RandomFactor, 0.5f);
            GetComponent<SpriteRenderer>().color = Color.blue;
            GetComponent<Transform>().localScale = new Vector3(1.25f, 1.25f, 1.25f);
            BlueMarblesRedeemed += Main.main.BlueMarblesCollected - BlueMarblesRedeemed;
        }
        if (Main.main.GreenMarblesCollected > GreenMarblesRedeemed) //green marbles
        {
            RandomFactor = Random.Range(-1f, 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(RandomFactor, 0.5f);
            GetComponent<SpriteRenderer>().color = Color.green;
            GetComponent<Transform>().localScale = new Vector3(0.75f, 0.75f, 0.75f);
            GreenMarblesRedeemed += Main.main.GreenMarblesCollected - GreenMarblesRedeemed;
        }
        // Checks run in the order default, blue, green, red, so if two types rise in the same
        // frame the later one's colour and scale win.
        if (Main.main.RedMarblesCollected > RedMarblesRedeemed) //red marbles
        {
            RandomFactor = Random.Range(-1f, 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(RandomFactor, 0.5f);
            GetComponent<SpriteRenderer>().color = Color.red;
            GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            RedMarblesRedeemed += Main.main.RedMarblesCollected - RedMarblesRedeemed;
        }
    }
}
