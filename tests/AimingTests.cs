/*
 * Checks aiming in the sample scene by driving the static Host. xUnit builds a new instance for
 * each test, so each test starts from a freshly loaded scene that has run one frame and has its
 * round controller found. Tests then feed mouse moves, key presses, frames or direct calls. Most
 * checks compare Vector3 values as strings with two decimals, so any difference below that
 * rounding passes.
 */
using UnityEngine;
using Xunit;

public class AimingTests
{
    private readonly GameRoundController round;

    public AimingTests()
    {
        Scenes.Register();
        Host.Load("SampleScene");
        Host.Frame();
        round = Object.FindObjectOfType<GameRoundController>();
    }

    private static void Mouse(float x, float y)
    {
        Host.Mouse(x, y);
        Host.Frame();
    }

    /// <summary>
    /// Maps a euler angle from 0–360 into −180–180, so a swing around zero reads as small signed
    /// numbers: 350 gives −10, and 10 stays 10.
    /// </summary>
    private static float Signed(float angle)
    {
        return angle > 180f ? angle - 360f : angle;
    }

    [Fact]
    public void MouseTurnsThePlayerOnTurnAndTheCameraTakesItsView()
    {
        // The reporter is removed first, in its own frame. After that only player 1 turns with the
        // mouse while player 2 keeps zero yaw, and the camera takes player 1's camera origin
        // position and rotation.
        Host.Frame(round.RemoveReporter);
        Mouse(10f, 0f);

        Transform origin = round.player1.GetComponent<CharacterRotationController>().cameraOrigin;
        Assert.Equal("(0.00, 10.00, 0.00)", round.player1.transform.rotation.eulerAngles.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", round.player2.transform.rotation.eulerAngles.ToString());
        Assert.Equal(origin.position.ToString(), Camera.main.transform.position.ToString());
        Assert.Equal(origin.rotation.eulerAngles.ToString(), Camera.main.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void PitchIsHeldWithinTwentyDownAndThreeHundredFortyUp()
    {
        Host.Frame(round.RemoveReporter);
        // Both moves exceed the range and must stop exactly on a limit: euler x 20 is pitched
        // down, and 340, that is −20, is pitched up.
        Mouse(0f, -50f);
        Assert.Equal("(20.00, 0.00, 0.00)", round.player1.transform.rotation.eulerAngles.ToString());
        Mouse(0f, 100f);
        Assert.Equal("(340.00, 0.00, 0.00)", round.player1.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void ArrowPopsInSwingsBetweenItsLimitsAndAimsTheShot()
    {
        Transform spawner = round.player1.catCharacter.transform.GetChild(0);
        // The spawner pops in by scale: it is not yet full size at 0.4 seconds and is exactly 1 by
        // 0.5.
        Host.Run(0.4f);
        Assert.NotEqual(1f, spawner.localScale.x);
        Host.Run(0.1f);
        Assert.Equal(1f, spawner.localScale.x);

        float before = Signed(spawner.rotation.eulerAngles.y);
        Host.Frame();
        Assert.Equal(20f * Time.fixedDeltaTime, System.Math.Abs(Signed(spawner.rotation.eulerAngles.y) - before), 3);
        // Both bounds start at zero, so they only reach ±10 if the 100 frames cover a whole sweep
        // to each side.
        float least = 0f;
        float most = 0f;
        for (int frame = 0; frame < 100; frame++)
        {
            Host.Frame();
            least = System.Math.Min(least, Signed(spawner.rotation.eulerAngles.y));
            most = System.Math.Max(most, Signed(spawner.rotation.eulerAngles.y));
        }
        Assert.Equal(-10f, least, 3);
        Assert.Equal(10f, most, 3);

        ShotAngleController shotAngle = spawner.GetComponent<ShotAngleController>();
        float angle = shotAngle.GetShotAngle();
        // The value from GetShotAngle must still be the spawner's yaw after the shot frame, and
        // the ball flies along forward turned by it: an angle of 10 tilts the flight 10 degrees
        // from +z toward +x.
        Host.Frame(round.RemoveReporter);
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.Equal(angle, Signed(spawner.rotation.eulerAngles.y), 3);
        Vector3 flight = Host.Find("Ball(Clone)").GetComponent<Rigidbody>().velocity;
        Assert.Equal((Quaternion.Euler(0f, angle, 0f) * Vector3.forward).ToString(), flight.normalized.ToString());

        shotAngle.StartChangingAngle();
        Host.Frame();
        shotAngle.GetShotAngle();
        shotAngle.StartChangingAngle();
        before = Signed(spawner.rotation.eulerAngles.y);
        Host.Frame();
        Assert.Equal(20f * Time.fixedDeltaTime, System.Math.Abs(Signed(spawner.rotation.eulerAngles.y) - before), 3);
    }

    [Fact]
    public void MarkerSitsOnTheAimedSurfaceAndHidesWhenNothingIsHit()
    {
        Host.Frame();
        GameObject decal = Host.Find("Decal(Clone)");
        Vector3 hitPoint = new Vector3(3f, 1.2f, 7.5f);
        // The expected marker sits 0.01 out from the hit point, along the line from box B7's
        // centre through that point.
        Vector3 pushed = hitPoint + (hitPoint - Host.Find("B7").transform.position).normalized * 0.01f;
        Assert.Equal(hitPoint.ToString(), round.player2.GetComponent<CharacterRotationController>().cameraOrigin.GetComponent<AimDecal>().HitPoint.ToString());
        Assert.True((decal.transform.position - pushed).magnitude < 1e-4f);
        Assert.Equal("(0.00, 180.00, 0.00)", decal.transform.rotation.eulerAngles.ToString());

        // Facing player 2 the other way leaves nothing hit, and the same marker object is then
        // switched off rather than gone.
        round.player2.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        Host.Frame();
        Assert.False(decal.activeSelf);
    }

    [Fact]
    public void CameraFollowsAShotBallFromBehindAndAbove()
    {
        round.player1.catCharacter.GetComponent<ShootBall>().AllowPlayerShooting = true;
        Host.Press(KeyCode.Space);
        Host.Frame();
        Transform ball = Host.Find("Ball(Clone)").transform;
        Object.FindObjectOfType<CameraBallFollower>().StartFollowingBall(ball);

        // The camera sits 3 back along the ball's level heading and 0.5 up, looking along that
        // heading: a ball at (0, 5, 0) heading along +z puts it at (0, 5.5, −3).
        for (int frame = 0; frame < 2; frame++)
        {
            Host.Frame();
            Vector3 velocity = ball.GetComponent<Rigidbody>().velocity;
            Vector3 level = new Vector3(velocity.x, 0f, velocity.z).normalized;
            Assert.Equal((ball.position - level * 3f + Vector3.up * 0.5f).ToString(), Camera.main.transform.position.ToString());
            Assert.Equal(Quaternion.LookRotation(level).eulerAngles.ToString(), Camera.main.transform.rotation.eulerAngles.ToString());
        }

        Vector3 heading = Camera.main.transform.rotation * Vector3.forward;
        // A straight-down velocity has no level part, so the camera must keep the heading it had
        // on the previous frame.
        ball.GetComponent<Rigidbody>().velocity = Vector3.down;
        Host.Frame();
        Assert.Equal((ball.position - heading * 3f + Vector3.up * 0.5f).ToString(), Camera.main.transform.position.ToString());
        Assert.Equal(Quaternion.LookRotation(heading).eulerAngles.ToString(), Camera.main.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void SpritesFaceTheCameraUprightAndFollowTheState()
    {
        Assert.False(Cursor.visible);
        Transform sprite = round.player2.spritesController.transform;
        Vector3 toCamera = Camera.main.transform.position - sprite.position;
        // The expected yaw points the sprite's forward straight away from the camera, with no
        // pitch or roll: a camera due +z of the sprite gives atan2(0, 1) = 0, plus 180.
        float yaw = System.MathF.Atan2(toCamera.x, toCamera.z) * 180f / System.MathF.PI + 180f;
        Assert.Equal(new Vector3(0f, yaw, 0f).ToString(), sprite.rotation.eulerAngles.ToString());

        round.player2.spritesController.frontSprite = null;
        round.player2.SetCharacterSpriteForState(CharacterSpriteState.Front);
        Assert.Null(sprite.GetComponent<SpriteRenderer>().sprite);
    }
}
