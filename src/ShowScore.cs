using UnityEngine;

/// <summary>
/// Shows the coin total and saves it to PlayerPrefs every frame.
/// </summary>
public class ShowScore : MonoBehaviour
{
   
    tk2dTextMesh text;

    int stars;


    void Start()
    {

        GameManager.Instance.coin_score = PlayerPrefs.GetInt("coin");

    }

    void Update()
    {
        // Writes first, so any change to coin_score elsewhere is saved within one frame.
        PlayerPrefs.SetInt("coin", GameManager.Instance.coin_score);
        // At zero or below the text shows the saved total too, so a spent-down counter reads 0.
        if (PlayerPrefs.GetInt("coin") <= 0)
            gameObject.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("coin", 0).ToString();
        else
            gameObject.GetComponent<tk2dTextMesh>().text =
                GameManager.Instance.coin_score.ToString();

    }
}
