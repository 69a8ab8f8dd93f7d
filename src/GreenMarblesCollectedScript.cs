using TMPro;
using UnityEngine;

public class GreenMarblesCollectedScript : MonoBehaviour
{
    public TextMeshProUGUI GreenMarblesCollectedText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GreenMarblesCollectedText.text = System.Convert.ToString(Main.main.GreenMarblesCollected);
    }
}
