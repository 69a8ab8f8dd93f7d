/*
 * Runs one pin of the moving field. Start picks its colour by a weighted roll whose odds grow with
 * the player's time alive and the score, and writes the tag and sprite that MarbleScript reacts
 * to. Each Update slides it along its row at a speed taken from Main.main.PinSpeed and destroys it
 * past the edge. A brief grow pulse plays after a marble leaves a coloured pin. The restart flag
 * turns every pin back to a plain default pin.
 */
using System.Diagnostics;
using UnityEngine;

public class Pin : MonoBehaviour
{
    private float PinScale = 0.4f;
    public bool isSpeedChangeAllowed1;
    public bool isSpeedChangeAllowed2;
    private Vector3 PinFixedLocation;
    private string PinType;
    private int DefaultPinWeight;
    private int RedPinWeight;
    private int GreenPinWeight;
    private int BluePinWeight;
    private int RandomWeightInt;
    private int MaxWeight;
    private float ScaleX;
    private float ScaleY;
    private Vector2 CollidedMarbleVelocity;
    private Stopwatch ScaleTimer = new Stopwatch();
    private bool Inflate;
    private bool Die;
    private int TimesHit = 0;
    // Start is called before the first frame update
    void Start()
    {
        SetPinType();
    }

    // Update is called once per frame
    void Update()
    {
        if (Main.main.RESTART == true)
        {
            TimesHit = 0;
            Inflate = false;
            Die = false;
            transform.localScale = new Vector3(PinScale, PinScale, 0.0f);
            PinType = "DefaultPin";
            GetComponent<SpriteRenderer>().color = Color.white;
            GetComponent<SpriteRenderer>().sprite = PinSpawnScript.script.DefaultPin;
            gameObject.tag = "DefaultPin";
        }
        // For 100 ms after a marble leaves a coloured pin, the scale grows by 1 per second, about
        // 0.1 in total. It then snaps back to PinScale and the stopwatch is reset and stopped.
        if (ScaleTimer.IsRunning && ScaleTimer.ElapsedMilliseconds < 100)
        {
            ScaleX = transform.localScale.x;
            ScaleY = transform.localScale.y;
            ScaleX += (1f) * Time.deltaTime;
            ScaleY += (1f) * Time.deltaTime;
            transform.localScale = new Vector3(ScaleX, ScaleY, 0.0f);
        }
        else if(ScaleTimer.ElapsedMilliseconds >= 100)
        {
            transform.localScale = new Vector3(PinScale, PinScale, 0.0f);
            ScaleTimer.Reset();
        }
        // Rows at y 2 and 0 lie outside 0.5..1.5 and move right, while the y 1 row moves left,
        // each at PinSpeed/10 units per second; PinSpeed 20 gives 2 units per second.
        if(transform.position.y > 1.5f || transform.position.y < 0.5f)
        {
            transform.Translate((Main.main.PinSpeed / 10) * Time.deltaTime, 0, 0);
            if(transform.position.x >= 11)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            transform.Translate(-(Main.main.PinSpeed / 10) * Time.deltaTime, 0, 0);
            if (transform.position.x <= -10.5f)
            {
                Destroy(gameObject);
            }
        }
    }
    private void SetPinType()
    {
        // Blue becomes possible after 10 s alive, green after 20 and red after 45. Before that a
        // colour's weight is 0, so under 10 s alive the roll is always default. A weight of 999999
        // for a colour not yet introduced makes its first appearance close to certain; picking it
        // sets the flag, and its weight follows the score from then on.
        DefaultPinWeight = 60;
        if (PlayerController.playercontroller.TimeAlive > 10)
        {
            BluePinWeight = (int)System.Math.Ceiling(Main.main.Points / 10f);
            if (Main.main.BlueIntroduced == false)
            {
                BluePinWeight = 999999;
            }
        }
        else
        {
            BluePinWeight = 0;
        }

        if (PlayerController.playercontroller.TimeAlive > 20)
        {
            GreenPinWeight = (int)System.Math.Ceiling(Main.main.Points / 10f);
            if (Main.main.GreenIntroduced == false)
            {
                GreenPinWeight = 999999;
            }
        }
        else
        {
            GreenPinWeight = 0;
        }

        if (PlayerController.playercontroller.TimeAlive > 45)
        {
            // Red gains weight twice as fast with points as blue or green, plus 1, and is capped
            // at 50.
            RedPinWeight = 1 + (int)System.Math.Ceiling(Main.main.Points / 5f);
            if (RedPinWeight > 50)
            {
                RedPinWeight = 50;
            }
            if (Main.main.RedIntroduced == false)
            {
                RedPinWeight = 999999;
            }
        }
        else
        {
            RedPinWeight = 0;
        }
        MaxWeight = DefaultPinWeight + RedPinWeight + GreenPinWeight + BluePinWeight;
        // Random.Range with ints excludes the maximum. Example: 95 points, 50 s alive, all colours
        // introduced gives default 60, red 20, green 10 and blue 10, total 100. Rolls 0-59 give
        // default, 60-79 red, 80-89 green and 90-99 blue.
        RandomWeightInt = Random.Range(0, MaxWeight);
        
        // Each colour takes the rolls from the sum of the weights before it up to, not including,
        // that sum plus its own weight.
        if (RandomWeightInt < DefaultPinWeight)
        {
            PinType = "DefaultPin";
            gameObject.tag = "DefaultPin";
            gameObject.GetComponent<SpriteRenderer>().sprite = PinSpawnScript.script.DefaultPin;
        }
        else if (RandomWeightInt >= DefaultPinWeight && RandomWeightInt < RedPinWeight + DefaultPinWeight)
        {
            PinType = "RedPin";
            gameObject.tag = "RedPin";
            Main.main.RedIntroduced = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = PinSpawnScript.script.RedPin;
        }
        else if (RandomWeightInt >= RedPinWeight + DefaultPinWeight && RandomWeightInt < GreenPinWeight + RedPinWeight + DefaultPinWeight)
        {
            PinType = "GreenPin";
            gameObject.tag = "GreenPin";
            Main.main.GreenIntroduced = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = PinSpawnScript.script.GreenPin;
        }
        else
        {
            PinType = "BluePin";
            gameObject.tag = "BluePin";
            Main.main.BlueIntroduced = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = PinSpawnScript.script.BluePin;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if(collision.gameObject.name == "Marble(Clone)")
        {
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Marble(Clone)")
        {
            if(gameObject.tag != "DefaultPin")
            {
                // Starting an already running stopwatch has no effect, so exits during a pulse do
                // not lengthen it.
                ScaleTimer.Start();
                Inflate = true;
            }
        }
    }
}
