/*
 * Buttons on the death screen either return to build index 0 or reload the current scene by name;
 * if the object is active at Start, a coroutine freezes the player's Rigidbody after 1.1 seconds.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;

public class DeadMenu : MonoBehaviour
{
    public GameObject Player;

    void Start()
    {
        if (gameObject.activeSelf)
        {
            StartCoroutine("WaitForSec");
        }
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene(0);
    }
    public void PlayAgain()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(1.1f);
        Player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
}
