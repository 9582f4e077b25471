/*
 * Fires one ball per allowed turn. When shooting is allowed and Space is pressed, it spawns a
 * small ball at the spawner, pushes it along the spawner's facing, disallows further shots and
 * notifies the round controller.
 */
using UnityEngine;

public class ShootBall : MonoBehaviour
{
    public GameObject ballPrefab;
    public Transform ballSpawnerTransform;

    private Vector3 shotDirection;

    private bool allowPlayerShooting;
    public bool AllowPlayerShooting
    {
        get
        {
            return allowPlayerShooting;
        }
        set
        {
            allowPlayerShooting = value;
        }
    }

    private void Awake()
    {
        shotDirection = Vector3.forward;
    }

    // Update is called once per frame
    void Update()
    {
        if (allowPlayerShooting && Input.GetKeyDown(KeyCode.Space))
            SpawnAndShootBall();
    }

    private void SpawnAndShootBall()
    {
        GameObject ballObject = Instantiate(ballPrefab);
        ballObject.transform.localScale = Vector3.one * 0.2f;
        ballObject.transform.position = ballSpawnerTransform.position;
        // The spawner's rotation turns the local forward into world space; the force magnitude is
        // 5000 in the default force mode.
        ballObject.GetComponent<Rigidbody>().AddForce(ballSpawnerTransform.rotation * shotDirection * 5000);

        allowPlayerShooting = false;

        FindObjectOfType<GameRoundController>().PlayerShot();
    }
}
