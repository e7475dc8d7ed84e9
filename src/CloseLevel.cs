/*
 * Shows or hides its own GameObject, and when CloseThisLevel is called it leaves the current scene
 * by loading build index 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class CloseLevel : MonoBehaviour
{

    public void OpenCloseLevel()
    {
        this.gameObject.SetActive(true);        
    }

    public void CloseThisLevel()
    {
        SceneManager.LoadScene(0);
    }

    public void NotCloseLevel()
    {
        this.gameObject.SetActive(false);
    }
}
