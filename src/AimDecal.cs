/*
 * Each frame casts a ray along this object's forward axis; on a hit it shows one decal at the hit
 * point, facing along the surface normal, and on a miss it hides the decal.
 */
using UnityEngine;

public class AimDecal : MonoBehaviour
{
    public GameObject decalPrefab;
    private GameObject decalInstance;

    private Vector3 hitPoint;

    /// <summary>
    /// Keeps the last hit position while the ray misses.
    /// </summary>
    public Vector3 HitPoint => hitPoint;

    void Awake()
    {
        decalInstance = Instantiate(decalPrefab);
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(transform.position, transform.rotation * Vector3.forward);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if(hit.collider != null)
            {
                decalInstance.SetActive(true);

                hitPoint = hit.point;

                GameObject surfaceGameObject = hit.collider.gameObject;
                // The push-out runs from the hit object's pivot toward the hit point. For example,
                // a pivot at the origin and a hit at (0, 0.5, 0) place the decal at (0, 0.51, 0).
                Vector3 directionFromCenter = (hitPoint - surfaceGameObject.transform.position).normalized;
                decalInstance.transform.position = hitPoint + directionFromCenter * .01f;//Para não ficar na bola ou no chão.
                decalInstance.transform.rotation = Quaternion.LookRotation(hit.normal, Vector3.up);
            }
        }
        else
        {
            decalInstance.SetActive(false);
        }
    }
}
