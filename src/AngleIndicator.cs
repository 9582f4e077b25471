/*
 * Shows a direction arrow that pops in from zero scale over half a second and is turned to an
 * absolute world yaw by SetAngle.
 */
using UnityEngine;

public class AngleIndicator : MonoBehaviour
{
    void Awake()
    {
        transform.localScale = Vector3.zero;
        AppearArrow();
    }
    
    public void SetAngle(float angleInDegress)
    {
        transform.rotation = Quaternion.Euler(0, angleInDegress, 0);
    }

    public void AppearArrow()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", Vector3.one,
            "time", .5f,
            "easetype", iTween.EaseType.easeOutBack
        ));
    }
}
