/*
 * On creation, scales the first Image in this object or its children from zero to full size over
 * 0.3 seconds with a slight overshoot.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinCanvasController : MonoBehaviour
{
    private Image image;

    private void Awake()
    {
        image = GetComponentInChildren<Image>();
        image.GetComponent<RectTransform>().localScale = Vector3.zero;
        AppearPanel();
    }

    private void AppearPanel()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "onupdate", "ScaleTween",
            "time", .3f,
            "easetype", iTween.EaseType.easeOutBack
        ));
    }

    /// <summary>
    /// Called by iTween by name with the 0..1 tween value.
    /// </summary>
    private void ScaleTween(float value)
    {
        image.GetComponent<RectTransform>().localScale = Vector3.one * value;
    }
}
