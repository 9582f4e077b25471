/*
 * Groups what a player switches between turns: camera control through CharacterRotationController,
 * the character sprite, permission to shoot, the score, and the win test on the construction
 * assigned to this player. The round controller calls SetForNewRound on the active player and
 * DismissFromRound on the other.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public GameObject catCharacter;
    public GameObject boxConstruction;

    public CharacterSpriteController spritesController;
    private ShootBall shootBall;

    private CharacterRotationController characterRotationController;
    private PlayerScore playerScore;

    private void Awake()
    {
        characterRotationController = GetComponent<CharacterRotationController>();
        // ShootBall sits on the character object, while the rotation controller and score are
        // found on this object.
        shootBall = catCharacter.GetComponent<ShootBall>();
        playerScore = GetComponent<PlayerScore>();
    }

    public void SetCameraToPlayer()
    {
        characterRotationController.SetCameraAsActiveOnPlayer(true);
    }

    public void DisableCameraFromPlayer()
    {
        characterRotationController.SetCameraAsActiveOnPlayer(false);
    }

    public void SetCharacterSpriteForState(CharacterSpriteState state)
    {
        spritesController.SetSpriteForState(state);
    }

    public void SetForNewRound()
    {
        SetCameraToPlayer();
        SetCharacterSpriteForState(CharacterSpriteState.BackIdle);
        shootBall.AllowPlayerShooting = true;
    }

    public void DismissFromRound()
    {
        DisableCameraFromPlayer();
        SetCharacterSpriteForState(CharacterSpriteState.Front);
        shootBall.AllowPlayerShooting = false;
    }

    //Deixa o botão de lançar desativado e a camera mirando no player.
    public void SetForInsult()
    {
        SetCameraToPlayer();
        shootBall.AllowPlayerShooting = false;
    }

    public void AddScorePoints(float score)
    {
        playerScore.Score += score;
    }

    public bool DidPlayerWon()
    {
        // The component is looked up on each call, on whatever boxConstruction is assigned at that
        // moment.
        return boxConstruction.GetComponent<BoxConstructionController>().IsConstructionDestroyedEnough();
    }
}
