/*
 * Once given a ball, moves the main camera every frame to sit behind the ball along its horizontal
 * direction of travel, slightly raised, and look that way.
 */
using UnityEngine;

public class CameraBallFollower : MonoBehaviour
{
    private Transform ballTransform;
    private Rigidbody ballRigidbody;

    private Camera mainCamera;

    private bool isFollowingBall;

    private void Awake()
    {
        mainCamera = Camera.main;
    }

    public void StartFollowingBall(Transform ball)
    {
        ballTransform = ball;
        // The ball needs a Rigidbody, since its velocity steers the camera.
        ballRigidbody = ballTransform.GetComponent<Rigidbody>();
        isFollowingBall = true;
    }

    private void Update()
    {
        if (isFollowingBall)
        {
            Vector3 ballVelocity = ballRigidbody.velocity;
            // The vertical part is dropped so the camera stays level; at zero horizontal speed the
            // camera keeps its heading.
            Vector3 ballVelocityDirection = new Vector3(ballVelocity.x, 0f, ballVelocity.z).normalized;
            if (ballVelocityDirection.magnitude == 0f)
                ballVelocityDirection = mainCamera.transform.rotation * Vector3.forward;

            // Example: velocity (3, -2, 4) gives direction (0.6, 0, 0.8), so the camera sits 3
            // units behind at offset (-1.8, 0.5, -2.4) from the ball.
            Vector3 cameraBallPosition = ballTransform.position + -ballVelocityDirection * 3f;
            cameraBallPosition.y += 0.5f;
            mainCamera.transform.position = cameraBallPosition;
            mainCamera.transform.rotation = Quaternion.LookRotation(ballVelocityDirection);
        }
    }
}
