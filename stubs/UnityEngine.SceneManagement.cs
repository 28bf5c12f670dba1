// Stand-in for Unity's scene manager: the host registers each scene's builder.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.Load(sceneName);
}
