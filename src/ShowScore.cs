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
        // At zero or below the text is left unchanged, so it keeps showing the last positive
        // total.
        if (PlayerPrefs.GetInt("coin") <= 0)
            PlayerPrefs.GetInt("coin", 0);
        else
            gameObject.GetComponent<tk2dTextMesh>().text =
                GameManager.Instance.coin_score.ToString();

    }
}
