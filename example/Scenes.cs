using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scene files would hold, with blank placeholders for the art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Scene("Reporter", Reporter);
    }

    private static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    private static void Reporter()
    {
        GameObject dialogBox = Make("Dialog Box", null, Vector3.zero, typeof(RectTransform));
        HumanLanguage humanLanguage = dialogBox.AddComponent<HumanLanguage>();
        humanLanguage.dialogBoxRectTransform = (RectTransform)dialogBox.transform;
        humanLanguage.translatedText = Make("Dialog Text", dialogBox.transform, Vector3.zero, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        Make("Reporter Scene", null, Vector3.zero, typeof(ReporterSceneController));
    }
}
