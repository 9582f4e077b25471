/*
 * On Start fills the scene's HumanLanguage dialog with the reporter text and slides it in; the
 * next button loads SampleScene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReporterSceneController : MonoBehaviour
{
    private string reporterText = "";

    private void Start()
    {
        FindObjectOfType<HumanLanguage>().SetTranslatedText(reporterText);
        FindObjectOfType<HumanLanguage>().AppearDialog();
    }

    public void OnNextButtonPressed()
    {
        SceneManager.LoadSceneAsync("SampleScene");
    }
}
