/*
 * Shows the current level number and opens or closes the info panel, pausing through OpitonMenu's
 * IsPaused flag and PauseGame so Timer and the ball stop together.
 */
using TMPro;
using UnityEngine;

public class WallInformation : MonoBehaviour
{
    public TextMeshProUGUI levelNumber;

    public OpitonMenu opitonMenu;

    // Use this for initialization
    void Start()
    {
        levelNumber.text = "Level " + (GameControl.control.levelNumber);
    }

    public void OpenInfoPanel()
    {
        this.gameObject.SetActive(true);
        opitonMenu.IsPaused = true;
        opitonMenu.PauseGame(true);

    }

    public void CloseInfoPanel()
    {
        this.gameObject.SetActive(false);
        opitonMenu.IsPaused = false;
        opitonMenu.PauseGame(false);
    }
}
