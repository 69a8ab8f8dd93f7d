using TMPro;
using UnityEngine;

public class BlueMarblesCollectedScript : MonoBehaviour
{
    public TextMeshProUGUI BlueMarblesCollectedText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the blue count again every frame.
        BlueMarblesCollectedText.text = System.Convert.ToString(Main.main.BlueMarblesCollected);
    }
}
