/*
 * Floats a box's score as 3D text. AppearScore grows and raises it over 0.5 seconds, it holds for
 * 1 second, then it shrinks over 0.2 seconds and destroys itself. One interpolation callback
 * drives both scale and height from a 0..1 tween value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class BoxScoreIndicator : MonoBehaviour
{
    private float maxTextPosition = .75f;
    private float minTextPosition;
    private float maxTextScale = 0.1f;
    private float minTextScale;

    private TextMeshPro textMesh;
    private RectTransform rectTransform;

    private bool disappearing;

    private void Awake()
    {
        textMesh = GetComponent<TextMeshPro>();
        rectTransform = GetComponent<RectTransform>();

        // Both minimums are still 0 here, so the text starts invisible at zero height; the random
        // peak height is picked only afterwards.
        ScoreAnimationTween(0);

        maxTextPosition = Random.Range(.5f, 1.3f);
    }

    public void SetScoreText(float score)
    {
        textMesh.text = score.ToString();
    }

    public void AppearScore()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f, "to", 1f,
            "onupdate", "ScoreAnimationTween",
            "time", 0.5f,
            "easetype", iTween.EaseType.easeOutQuint,
            "oncomplete", "OnAppearScoreCompleted"
        ));
    }

    private void DisappearScore()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1f, "to", 0f,
            "onupdate", "ScoreAnimationTween",
            "time", 0.2f,
            "oncomplete", "OnDisappearCompleted"
        ));
        disappearing = true;
    }

    //Called from iTween
    private void ScoreAnimationTween(float value)
    {
        // Example: value 0.5 gives scale 0.05, halfway to maxTextScale.
        rectTransform.localScale = Vector3.one * (minTextScale + (maxTextScale - minTextScale) * value);

        // While disappearing only the scale shrinks, so the text stays at the height it rose to.
        if(!disappearing)
        {
            Vector2 anchoredPosition = rectTransform.anchoredPosition;
            anchoredPosition.y = minTextPosition + (maxTextPosition - minTextPosition) * value;
            rectTransform.anchoredPosition = anchoredPosition;
        }
    }

    //Called from iTween
    private void OnAppearScoreCompleted()
    {
        // A coroutine supplies the hold time between the appear and disappear tweens.
        StartCoroutine(WaitToDisappearScoreText());
    }

    private IEnumerator WaitToDisappearScoreText()
    {
        yield return new WaitForSeconds(1f);
        DisappearScore();
    }

    //Called from iTween
    private void OnDisappearCompleted()
    {
        Destroy(gameObject);
    }
}
