/*
 * Randomizes a spawned box by scaling its first child's width and depth and giving it a small yaw,
 * with larger boxes allowed more yaw.
 */
using UnityEngine;

public class BoxInitializer : MonoBehaviour
{
    private float minBoxScale = 0.82f;
    private float maxBoxScale = 1f;

    private float minBoxRotation = -9f;
    private float maxBoxRotation = 9f;

    private Transform boxTransform;

    private void Awake()
    {
        boxTransform = transform.GetChild(0);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void InitializeBox()
    {
        float scaleOfEffect = SetRandomBoxScale();
        SetRandomBoxRotation(scaleOfEffect);
    }

    private float SetRandomBoxScale()
    {
        Vector3 scale = boxTransform.localScale;
        scale.x = Random.Range(minBoxScale, maxBoxScale);
        scale.z = Random.Range(minBoxScale, maxBoxScale);
        boxTransform.localScale = scale;

        // Normalizes the larger side to 0..1. For example, x 0.9 and z 0.86 give (0.9 - 0.82) /
        // 0.18 ≈ 0.44, so the yaw range becomes about ±4 degrees.
        return (Mathf.Max(scale.x, scale.z) - minBoxScale) / (maxBoxScale - minBoxScale);
    }

    private void SetRandomBoxRotation(float scaleOfEffect)
    {
        Vector3 rotation = boxTransform.localRotation.eulerAngles;
        rotation.y = Random.Range(minBoxRotation * scaleOfEffect, maxBoxRotation * scaleOfEffect);
        boxTransform.localRotation = Quaternion.Euler(0f, rotation.y, 0f);
    }
}
