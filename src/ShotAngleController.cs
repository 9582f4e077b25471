/*
 * Sweeps an aim angle back and forth between minShotAngle and maxShotAngle in a coroutine stepped
 * once per physics update, mirroring it onto the AngleIndicator. GetShotAngle freezes the sweep
 * and returns the angle, and StartChangingAngle resumes it from where it stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotAngleController : MonoBehaviour
{
    public float minShotAngle = -10.0f;
    public float maxShotAngle = 10.0f;
    public float changingAngleSpeed = 20.0f;

    [HideInInspector] public float currentAngle;
    private bool changingValuesToRight = true;
    private bool isChangingValuesActive = true;

    [HideInInspector] public AngleIndicator angleIndicator;

    public void Start()
    {
        angleIndicator = GetComponent<AngleIndicator>();
        StartChangingAngle();
    }

    public void StartChangingAngle()
    {
        // Stopping first keeps a single sweep loop running even if this is called repeatedly.
        StopAllCoroutines();
        isChangingValuesActive = true;
        StartCoroutine(ChangingAngle());
    }

    public float GetShotAngle()
    {
        isChangingValuesActive = false;
        return currentAngle;
    }

    private IEnumerator ChangingAngle()
    {
        while (isChangingValuesActive)
        {
            if (changingValuesToRight)
            {
                // Example: speed 20 and a fixedDeltaTime of 0.02 step 0.4 degrees, so going from 0
                // to 10 takes 25 steps; any overshoot is clamped to the bound.
                currentAngle += changingAngleSpeed * Time.fixedDeltaTime;
                if(currentAngle >= maxShotAngle)
                {
                    currentAngle = maxShotAngle;
                    changingValuesToRight = false;
                }
            }
            else
            {
                currentAngle -= changingAngleSpeed * Time.fixedDeltaTime;
                if (currentAngle <= minShotAngle)
                {
                    currentAngle = minShotAngle;
                    changingValuesToRight = true;
                }
            }
      
            angleIndicator.SetAngle(currentAngle);

            yield return new WaitForFixedUpdate();
        }      
    }
}
