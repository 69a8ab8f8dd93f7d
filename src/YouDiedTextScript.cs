/*
 * Shows the death message with the final score once health drops below 1. A left click while it is
 * shown starts a restart by setting Main.main.RESTART.
 */
using TMPro;
using UnityEngine;

public class YouDiedTextScript : MonoBehaviour
{
    public TextMeshProUGUI YouDiedText;
    float WaitToRestartTimer;
    // Start is called before the first frame update
    void Start()
    {
        WaitToRestartTimer = 0;
        YouDiedText.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerController.playercontroller.PlayerHealth < 1)
        {
            YouDiedText.gameObject.SetActive(true);
            WaitToRestartTimer += Time.deltaTime;
            YouDiedText.text = "You died. You scored " + Main.main.Points.ToString() + " points! Click anywhere to restart.";
        }
        // RESTART stays true from the click until this script's next Update, whose else branch
        // clears it, giving other scripts about one frame to reset.
        if((Input.GetKeyDown(KeyCode.Mouse0)) && Main.main.RESTART == false && YouDiedText.gameObject.active == true)
        {
            WaitToRestartTimer = 0;
            PlayerController.playercontroller.PlayerHealth = 3;
            YouDiedText.gameObject.SetActive(false);
            Main.main.RESTART = true;
        }
        else
        {
            if(Main.main.RESTART == true)
            {
                Main.main.RESTART = false;
            }
        }
    }
}
