using UnityEngine;
using UnityEngine.UI;

public class HeartImagesUIScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A heart hides its Image, not its GameObject, so its Update keeps running and shows it again
        // when health comes back.
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Heart N shows while health is at least N.
        if(gameObject.name == "HeartImage1")
        {
            if (PlayerController.playercontroller.PlayerHealth < 1)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }
        }
        if(gameObject.name == "HeartImage2")
        {
            if(PlayerController.playercontroller.PlayerHealth < 2)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }
        }
        if (gameObject.name == "HeartImage3")
        {
            if (PlayerController.playercontroller.PlayerHealth < 3)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }
        }
    }
}
