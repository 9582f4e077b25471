/*
 * Accumulates the score for one shot. Each box hit or box landing adds its base score times
 * scoreScale to the raw total and raises the multiplier by one. ResetScorePerShot restarts both
 * values.
 */
using UnityEngine;

public class ScorePerShotController : MonoBehaviour
{
    private float rawScore = 0f;
    private float multiplier = 1f;

    public float RawScore { get => rawScore; }
    public float Multiplier { get => multiplier; }

    /// <summary>
    /// Example: two BallHitBox calls at scale 1 give a raw score of 200 and a multiplier of 3, so
    /// this returns 600.
    /// </summary>
    public float GetScorePerShot()
    {
        return RawScore * Multiplier;
    }
    
    public float BallHitBox(float scoreScale = 1f)
    {
        float currentScore = 100f;
        rawScore += currentScore * scoreScale;
        multiplier += 1f;
        return currentScore * scoreScale;
    }
    
    public float BoxHitGround(float scoreScale = 1f)
    {
        float currentScore = 50f;
        rawScore += currentScore * scoreScale;
        multiplier += 1f;
        return currentScore * scoreScale;
    }
    
    public void ResetScorePerShot()
    {
        rawScore = 0f;
        multiplier = 1f;
    }
}
