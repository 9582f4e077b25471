/*
 * Runs the turn-taking between two players. RemoveReporter hides the intro canvas and starts the
 * game, and each shot calls PlayerShot. Two seconds later NextRound banks the shot's score for the
 * shooter, checks whether that player won, then hands the turn to the other player and clears the
 * per-shot score. Boxes read the shared ScorePerShotController through this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameRoundController : MonoBehaviour
{
    public PlayerController player1;
    public PlayerController player2;

    private PlayerController currentPlayer;

    private ScorePerShotController scorePerShotController;
    public ScorePerShotController ScorePerShotController
    {
        get
        {
            return scorePerShotController;
        }
    }

    public GameObject reporterCanvas;

    public HumanLanguage humanLanguage;

    public GameObject player1WinPanel;
    public GameObject player2WinPanel;

    void Awake()
    {
        scorePerShotController = GetComponent<ScorePerShotController>();
    }

    void Start()
    {
        // StartGame and NextRound depend on this having run, since currentPlayer is null before
        // it.
        currentPlayer = player1;
    }

    public void StartGame()
    {
        GetCurrentPlayer().SetForNewRound();
        GetNextPlayer().DismissFromRound();
    }

    public PlayerController GetCurrentPlayer()
    {
        return currentPlayer;
    }

    public PlayerController GetNextPlayer()
    {
        // Returns player1 for any current player other than player1.
        if (currentPlayer == player1)
            return player2;

        return player1;
    }

    public void SetNewCurrentPlayer()
    {
        if (currentPlayer == player1)
            currentPlayer = player2;
        else
            currentPlayer = player1;

    }

    public void NextRound()
    {
        // The order matters: the score is read before ResetScorePerShot, and the win check runs
        // before the switch so it judges the player who just shot.
        GetCurrentPlayer().DismissFromRound();
        GetCurrentPlayer().AddScorePoints(ScorePerShotController.GetScorePerShot());
        CheckForWinPanel();

        SetNewCurrentPlayer();
        GetCurrentPlayer().SetForNewRound();

        ScorePerShotController.ResetScorePerShot();
    }

    public void RemoveReporter()
    {
        reporterCanvas.SetActive(false);
        StartGame();
    }

    private void FirstInsult()
    {
        GetCurrentPlayer().SetForInsult();
        humanLanguage.SetTranslatedText("ooo");
        humanLanguage.AppearDialog();

        StartCoroutine(WaitForSecondInsult());
    }

    private IEnumerator WaitForSecondInsult()
    {
        yield return new WaitForSeconds(3f);

    }

    private void SecondInsult()
    {
        SetNewCurrentPlayer();
        GetCurrentPlayer().SetForInsult();
    }

    public void PlayerShot()
    {
        StartCoroutine(WaitingForNewRound());
    }

    private IEnumerator WaitingForNewRound()
    {
        yield return new WaitForSeconds(2f);

        NextRound();
    }

    private void CheckForWinPanel()
    {
        if (GetCurrentPlayer().DidPlayerWon())
        {
            // Only the winner's panel is spawned; play still moves on to the next round either
            // way.
            if (GetCurrentPlayer() == player1)
                Instantiate(player1WinPanel);
            else
                Instantiate(player2WinPanel);
        }
    }
}
