/*
 * Parameterless public methods each load one scene by name or quit the application; each name must
 * match a scene included in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Navegation : MonoBehaviour {

    public void screenMain()
    {
        SceneManager.LoadScene("Main");
    }

    public void screenIntrucoes()
    {
        SceneManager.LoadScene("Instrucoes");
    }

    public void screenPlatform()
    {
        SceneManager.LoadScene("Platform");
    }

    public void screenMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void exitGame()
    {
        Application.Quit();
    }

}
