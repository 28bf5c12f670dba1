// Stand-in for Unity's scene manager: a scene is built again by the builder that the host
// registered under its name.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.Load(sceneName);
}
