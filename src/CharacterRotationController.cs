using UnityEngine;

/// <summary>
/// Rotates the player with the mouse and moves the main camera to this player's view point while
/// active.
/// </summary>
public class CharacterRotationController : MonoBehaviour
{
    public float rotateSpeed = 1f;

    //Outside of the range we dont follow camera, we stay still
    private float minCharacterRotation = 340;
    private float maxCharacterRotation = 20;

    public Transform cameraOrigin;

    private bool isCameraActiveOnPlayer;

    private Camera mainCamera;

    private void Awake()
    {
        mainCamera = Camera.main;
    }

    void Update()
    {
        UpdateRotation();
    }

    private void UpdateRotation()
    {
        if (isCameraActiveOnPlayer)
        {
            //Esse metodo faz o personagem rodar independente da camera
            transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * rotateSpeed, 0), Space.World);

            // Pitch turns about the local axis, while yaw turns about the world up axis so the
            // view does not roll.
            transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y") * rotateSpeed, 0, 0), Space.Self);

            //Se a rotação horizontal estiver dentro dos limites, ele continua seguindo a camera

            Vector3 rotationEuler = transform.rotation.eulerAngles;

            // Euler x reads 0..360, so the pitch clamp covers two bands: down to 20 below 180, and
            // up to 340 above it.
            if (rotationEuler.x > maxCharacterRotation && rotationEuler.x < 180)
                rotationEuler.x = maxCharacterRotation;

            if (rotationEuler.x < minCharacterRotation && rotationEuler.x > 180)
                rotationEuler.x = minCharacterRotation;

            transform.rotation = Quaternion.Euler(rotationEuler.x, rotationEuler.y, rotationEuler.z);

            // The camera is copied after the clamp, so it never shows an out-of-range pitch.
            mainCamera.transform.position = cameraOrigin.position;
            mainCamera.transform.rotation = cameraOrigin.rotation;
        }
    }

    public void SetCameraAsActiveOnPlayer(bool active)
    {
        isCameraActiveOnPlayer = active;
        // Applies right away so the camera moves to this player in the same frame it is activated.
        UpdateRotation();
    }
}
