using TMPro;
using UnityEngine;

public class ScoreText : MonoBehaviour
{
    // Start is called before the first frame update
    public TextMeshProUGUI PointsText;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the score again every frame.
        PointsText.text = System.Convert.ToString(Main.main.Points);
    }
}
