// Plain stand-in for the Unity engine: scene loading and the UI label.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene(int sceneBuildIndex) => Player.pending = sceneBuildIndex; }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
