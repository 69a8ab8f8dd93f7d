using UnityEngine;

public class HeartImagesUIScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Once a heart is inactive its Update stops running, so it can't turn itself back on from
        // here.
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
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        if(gameObject.name == "HeartImage2")
        {
            if(PlayerController.playercontroller.PlayerHealth < 2)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        if (gameObject.name == "HeartImage3")
        {
            if (PlayerController.playercontroller.PlayerHealth < 3)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }
}
