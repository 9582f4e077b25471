// Stand-in for Unity's UI (Text, Image), scene loading and TextMeshPro, written from this
// project's callers; neither the engine nor TextMeshPro can be had here.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName)
        {
            Host.LoadNext(sceneName);
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text = "";
    }
}
