// Part of the stand-in for the Unity engine, not Unity.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>
    /// Unknown names throw at the next frame, unlike Unity, which logs an error.
    /// </summary>
    public static void LoadScene(string sceneName) => Engine.next = sceneName;
}
