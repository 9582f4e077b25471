using UnityEngine;

/// <summary>
/// Keeps an object facing the camera around Y only, so it stays upright.
/// </summary>
public class LookAtCamera : MonoBehaviour
{
    private Camera mainCamera;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(mainCamera.transform);

        Vector3 rotation = transform.rotation.eulerAngles;
        rotation.x = 0;
        rotation.z = 0;
        // LookAt points +Z at the camera; the extra 180 turns the front side toward it.
        rotation.y += 180;//Para a todo o lado errado

        transform.rotation = Quaternion.Euler(rotation);
    }
}
