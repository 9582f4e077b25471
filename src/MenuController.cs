/*
 * Handles the main menu buttons. Play hides the menu canvas, and the credits image pops in from
 * zero scale; on dismissal it shrinks back and is deactivated once the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    public GameObject menuCanvas;
    public Image creditsImage;

    public void OnPlayButtonPressed()
    {
        menuCanvas.SetActive(false);
    }

    public void OnCreditsButtonPressed()
    {
        creditsImage.gameObject.SetActive(true);
        creditsImage.transform.localScale = Vector3.zero;
        AppearCreditsImage();
    }

    private void AppearCreditsImage()
    {
        // The tween targets this object, so CreditsImageTween must live on a component here; it
        // scales the credits image, not this object.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "onupdate", "CreditsImageTween",
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutBack
        ));
    }

    public void DisappearCreditsImage()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "onupdate", "CreditsImageTween",
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutBack,
            "oncomplete", "DisableCreditsImage"
        ));
    }

    private void DisableCreditsImage()
    {
        creditsImage.gameObject.SetActive(false);
    }

    private void CreditsImageTween(float value)
    {
        creditsImage.transform.localScale = Vector3.one * value;
    }
}
