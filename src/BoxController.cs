/*
 * Turns a box into a scoring target. A collision on the Ball layer above 7 relative speed, or on
 * the Ground layer above 1.5, scores the box once, shows a floating score and stars, then removes
 * it 0.1 seconds later. Removal first tells the construction controller so its remaining count
 * drops, which relies on that controller having assigned itself beforehand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxController : MonoBehaviour
{
    private float boxDestroyOnGroundForceThreshold = 1.5f;
    private float boxDestroyOnBallHitForceThreshold = 7f;
    /// <summary>
    /// Makes a box score at most once, from a ball hit or a hard landing, even if it is hit or
    /// bounces again before removal.
    /// </summary>
    private bool collisionCompleted;

    private BoxConstructionController constructionController;
    public BoxConstructionController ConstructionController { set => constructionController = value; }

    private GameObject boxScoreIndicatorPrefab;

    private void Awake()
    {
        boxScoreIndicatorPrefab = Resources.Load("Prefabs/BoxScoreIndicator") as GameObject;
    }

    public void OnCollisionEnter(Collision collision)
    {
        // The ball check runs first; if it scores, the flag it sets also skips the ground check
        // below in the same call.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Ball") && !collisionCompleted)
            HandleCollisionWithBall(collision);

        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Ground") && !collisionCompleted)
            HandleCollisionWithGround(collision);
    }

    private void HandleCollisionWithGround(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > boxDestroyOnGroundForceThreshold)
        {
            collisionCompleted = true;
            // The score comes from the round's per-shot controller, found by a scene search on
            // each scoring hit.
            float boxScore = FindObjectOfType<GameRoundController>().ScorePerShotController.BoxHitGround(1f);
            SpawnBoxScoreIndicator(boxScore);
            constructionController.SpawnStarsParticles(transform.position);
            StartCoroutine(DelayBoxDestroy());
        }
    }

    private void HandleCollisionWithBall(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > boxDestroyOnBallHitForceThreshold)
        {
            collisionCompleted = true;
            float boxScore = FindObjectOfType<GameRoundController>().ScorePerShotController.BallHitBox(1f);
            SpawnBoxScoreIndicator(boxScore);
            constructionController.SpawnStarsParticles(transform.position);

            StartCoroutine(DelayBoxDestroy());
        }
    }

    private IEnumerator DelayBoxDestroy()
    {
        // During this delay collisionCompleted blocks any further scoring from the same box.
        yield return new WaitForSeconds(0.1f);
        DestroyBox();
    }

    private void DestroyBox()
    {
        constructionController.OnBoxDestroyed(this);
        Destroy(gameObject);
    }

    private void SpawnBoxScoreIndicator(float score)
    {
        // Parented to the box's parent rather than the box, so the indicator outlives
        // Destroy(gameObject) on the box.
        GameObject boxScoreIndicatorObject = Instantiate(boxScoreIndicatorPrefab, transform.parent);
        boxScoreIndicatorObject.transform.position = transform.position;

        BoxScoreIndicator boxScoreIndicator = boxScoreIndicatorObject.GetComponent<BoxScoreIndicator>();
        boxScoreIndicator.SetScoreText(score);
        boxScoreIndicator.AppearScore();
    }
}
