/*
 * Slides a dialog box horizontally between a hidden x of 560 and the x it had at Awake, using 0..1
 * tweens to appear and disappear, and sets its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HumanLanguage : MonoBehaviour
{
    public Text translatedText;
    public RectTransform dialogBoxRectTransform;

    private float shownDialogPosX;
    private float hiddenDialogPosX;

    private void Awake()
    {
        // The shown position must be captured before DialogTween(0f) moves the box to its hidden
        // spot.
        shownDialogPosX = dialogBoxRectTransform.anchoredPosition.x;
        hiddenDialogPosX = 560;

        DialogTween(0f);
    }

    public void SetTranslatedText(string text)
    {
        translatedText.text = text;
    }

    public void AppearDialog()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "onupdate", "DialogTween",
            "time", 0.3f,
            "easetype", iTween.EaseType.easeOutQuint
        ));
    }

    public void DisappearDialog()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "onupdate", "DialogTween",
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInQuint
        ));
    }

    //Called from iTween
    private void DialogTween(float value)
    {
        Vector2 anchoredPosition = dialogBoxRectTransform.anchoredPosition;
        // Example: shown x 100 and value 0.5 give 560 + (100 - 560) * 0.5 = 330.
        anchoredPosition.x = hiddenDialogPosX + (shownDialogPosX - hiddenDialogPosX) * value;
        dialogBoxRectTransform.anchoredPosition = anchoredPosition;
    }
}
