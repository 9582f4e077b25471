/*
 * Checks the sample scene's menu, turns, scoring, breaking and win. Helpers shoot with Space, fake
 * a box's collision by sending it OnCollisionEnter, read score texts, and count objects by name in
 * the Host's scene dump. Scoring tests remove the reporter first so player 1 has the turn; about
 * two seconds later the shot's score is banked and the turn passes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SampleSceneTests
{
    private readonly GameRoundController round;

    public SampleSceneTests()
    {
        Scenes.Register();
        Host.Load("SampleScene");
        Host.Frame();
        round = Object.FindObjectOfType<GameRoundController>();
    }

    private static string ScoreText(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    private static void Shoot()
    {
        Host.Press(KeyCode.Space);
        Host.Frame();
    }

    private static void Collide(string box, string other, float speed)
    {
        // The collision is sent inside a frame, carrying the other object's collider and a
        // straight-down relative velocity whose size is the given speed.
        Host.Frame(() => Host.Find(box).SendMessage("OnCollisionEnter", new Collision(Host.Find(other).GetComponent<Collider>(), Vector3.down * speed)));
    }

    private static int Count(string name)
    {
        // Counts matches of the name plus a space: two matches split the dump into three parts,
        // giving 2. Longer names that end with it count too, so "Win Panel(Clone)" also finds
        // "Player 1 Win Panel(Clone)".
        return Host.Describe().Split(name + " ").Length - 1;
    }

    [Fact]
    public void MenuHidesOnPlayAndPopsTheCreditsInAndOut()
    {
        MenuController menu = Object.FindObjectOfType<MenuController>();
        GameObject credits = Host.Find("Credits Image");

        Host.Frame(menu.OnCreditsButtonPressed);
        Assert.True(credits.activeSelf);
        // Credits pop from scale 0 to 1 within 0.2 seconds, and after shrinking away the image is
        // switched off.
        Assert.Equal(0f, credits.transform.localScale.x);
        Host.Run(0.2f);
        Assert.Equal(1f, credits.transform.localScale.x);

        Host.Frame(menu.DisappearCreditsImage);
        Host.Run(0.2f);
        Assert.False(credits.activeSelf);

        Host.Frame(menu.OnPlayButtonPressed);
        Assert.False(Host.Find("Menu Canvas").activeSelf);
    }

    [Fact]
    public void RemovingTheReporterGivesPlayerOneTheTurn()
    {
        Host.Frame(round.RemoveReporter);

        Assert.False(Host.Find("Reporter Canvas").activeSelf);
        Assert.Equal(round.player1.GetComponent<CharacterRotationController>().cameraOrigin.position.ToString(), Camera.main.transform.position.ToString());
        Assert.Equal("back idle", round.player1.spritesController.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("front", round.player2.spritesController.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(round.player1.catCharacter.GetComponent<ShootBall>().AllowPlayerShooting);
        Assert.False(round.player2.catCharacter.GetComponent<ShootBall>().AllowPlayerShooting);
    }

    [Fact]
    public void OneShotATurnIsBankedAndThenTheTurnPasses()
    {
        Host.Frame(round.RemoveReporter);
        Shoot();
        // A second Space in the same turn makes no new ball.
        Shoot();
        Assert.Equal(1, Count("Ball(Clone)"));
        Collide("A3", "Ball(Clone)", 8f);
        Collide("A4", "Ground", 2f);
        Assert.Equal(450f, round.ScorePerShotController.GetScorePerShot());

        // At 1.9 seconds player 1 still has the turn. By 2 seconds the 450 is banked to Score 1,
        // the per-shot score resets, and camera, shooting and sprites pass to player 2.
        Host.Run(1.9f);
        Assert.Same(round.player1, round.GetCurrentPlayer());
        Host.Run(0.1f);

        Assert.Equal("450", ScoreText("Score 1"));
        Assert.Equal(0f, round.ScorePerShotController.GetScorePerShot());
        Assert.Same(round.player2, round.GetCurrentPlayer());
        Assert.Equal(round.player2.GetComponent<CharacterRotationController>().cameraOrigin.position.ToString(), Camera.main.transform.position.ToString());
        Assert.False(round.player1.catCharacter.GetComponent<ShootBall>().AllowPlayerShooting);
        Assert.Equal("front", round.player1.spritesController.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void HardHitBoxScoresShowsItsScoreAndGoes()
    {
        Host.Frame(round.RemoveReporter);
        Shoot();
        Collide("A3", "Ball(Clone)", 8f);
        GameObject indicator = Host.Find("BoxScoreIndicator(Clone)");
        Assert.Equal("100", indicator.GetComponent<TextMeshPro>().text);
        Assert.NotNull(Host.Find("points_stars(Clone)"));

        // The box is gone within 0.1 second. The indicator holds scale 0.1 while floating between
        // 0.5 and 1.3 in y, and is gone by 1.8 seconds.
        Host.Run(0.1f);
        Assert.Null(Host.Find("A3"));
        Host.Run(0.5f);
        Assert.Equal(0.1f, indicator.transform.localScale.x);
        Assert.InRange(indicator.transform.position.y, 0.5f, 1.3f);
        Host.Run(0.4f);
        Assert.Equal(0.1f, indicator.transform.localScale.x);
        Host.Run(0.8f);
        Assert.Null(Host.Find("BoxScoreIndicator(Clone)"));
    }

    [Fact]
    public void BoxesBreakOnlyAboveTheirThresholdsAndABallScoresOnce()
    {
        Host.Frame(round.RemoveReporter);
        Shoot();
        // Hits at speed 6 on A5 and speed 1 on A6 neither break those boxes nor score.
        Collide("A5", "Ball(Clone)", 6f);
        Collide("A6", "Ground", 1f);
        Host.Run(0.1f);
        Assert.NotNull(Host.Find("A5"));
        Assert.NotNull(Host.Find("A6"));
        Assert.Equal(0f, round.ScorePerShotController.GetScorePerShot());

        Collide("A3", "Ball(Clone)", 8f);
        Collide("A3", "Ball(Clone)", 8f);
        // After A4 the total is 450, the same as a single A3 hit gives in the turn test, so the
        // repeated A3 collision leaves the end total unchanged.
        Assert.Equal(100f * 2f, round.ScorePerShotController.GetScorePerShot());
        Collide("A4", "Ground", 2f);
        Assert.Equal(150f * 3f, round.ScorePerShotController.GetScorePerShot());
    }

    [Fact]
    public void PlayerWinsOnceMoreThanAFifthOfTheTargetStackIsDown()
    {
        Host.Frame(round.RemoveReporter);
        Shoot();
        Collide("A0", "Ball(Clone)", 8f);
        Collide("A1", "Ball(Clone)", 8f);
        Host.Run(2f);
        Assert.Equal(0, Count("Win Panel(Clone)"));

        // Player 2's shot hits nothing and passes the turn back. The A2 hit is then player 1's
        // third box down and brings up player 1's win panel.
        Shoot();
        Host.Run(2f);
        Shoot();
        Collide("A2", "Ball(Clone)", 8f);
        Host.Run(2f);
        Transform image = Host.Find("Player 1 Win Panel(Clone)").transform.GetChild(0);
        Assert.NotEqual(1f, image.localScale.x);
        // The panel's image pops to full scale within 0.3 seconds.
        Host.Run(0.3f);
        Assert.Equal(1f, image.localScale.x);
    }
}
