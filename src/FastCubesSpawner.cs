using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class FastCubesSpawner : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }
}
