/*
 * Holds a player's running score and rewrites the linked UI text whenever the score is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScore : MonoBehaviour
{
    private float playerScore;
    public float Score
    {
        get
        {
            return playerScore;
        }
        set
        {
            playerScore = value;
            scoreText.text = playerScore.ToString();
        }
    }

    public Text scoreText;
}
