/*
 * Drives the options and pause panels. After a 0.1 s delay it copies the saved settings from
 * DataSave.allLevelsSaveData into the toggle and sliders. Each control's handler writes its value
 * back to that shared object and applies it at once. Every open and close handler pairs a panel
 * change with IsPaused and PauseGame, which Timer and WallInformation also rely on. PauseGame
 * freezes the player's Rigidbody and keeps its velocity, so unpausing resumes the ball's motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpitonMenu : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject ToggleMuteAll;
    public GameObject MusicSlider;
    public GameObject VolumeSlider;
    public GameObject CameraSlider;
    public GameObject Player;
    public bool IsPaused;
    public GameObject ExitPanel;
    public GameObject RestartPanel;


    /// <summary>
    /// Velocity captured at pause and put back on resume; it holds only the most recent pause.
    /// </summary>
    private Vector3 velocityOfPlayer;

    void Start()
    {
        StartCoroutine("WaitForSec");
    }

    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(0.1f);

        var muteVolume = DataSave.allLevelsSaveData.MuteVolume;
        // When muted, MuteVolume is 0 and the product is silence; when unmuted, the volume equals
        // the slider value.
        AudioListener.volume = muteVolume * DataSave.allLevelsSaveData.VolumeSlider;
        // The toggle is set only for exactly 0 or 1; any other stored value leaves it as placed in
        // the scene.
        if(muteVolume == 0)
        {
            ToggleMuteAll.GetComponent<Toggle>().isOn = true;
        }
        else if(muteVolume == 1)
        {
            ToggleMuteAll.GetComponent<Toggle>().isOn = false;
        }

        MusicSlider.GetComponent<Slider>().value = DataSave.allLevelsSaveData.MusicSlider;
        VolumeSlider.GetComponent<Slider>().value = DataSave.allLevelsSaveData.VolumeSlider;
        CameraSlider.GetComponent<Slider>().value = DataSave.allLevelsSaveData.CameraSlider;
    }

    public void BackToMenu()
    {
        this.gameObject.SetActive(false);
        this.MainMenu.gameObject.SetActive(true);
    }

    public void MuteAll(bool isMute)
    {
        if (isMute)
        {
            // While muted the volume slider is locked, so sound returns only by unmuting, which
            // restores the saved slider value.
            VolumeSlider.GetComponent<Slider>().interactable = false;
            AudioListener.volume = 0;
            DataSave.allLevelsSaveData.MuteVolume = 0;
        }
        else
        {
            VolumeSlider.GetComponent<Slider>().interactable = true;
            AudioListener.volume = DataSave.allLevelsSaveData.VolumeSlider;
            DataSave.allLevelsSaveData.MuteVolume = 1;
        }
    }

    public void MusicSliderChange(float value)
    {
        DataSave.allLevelsSaveData.MusicSlider = value;
    }

    public void VolumeSliderChange(float value)
    {
        DataSave.allLevelsSaveData.VolumeSlider = value;
        // MuteVolume is 0 while muted, so setting the slider keeps the game silent.
        AudioListener.volume = value * DataSave.allLevelsSaveData.MuteVolume;
    }

    public void CameraSliderChange(float value)
    {
        DataSave.allLevelsSaveData.CameraSlider = value;
        // The new turn speed reaches the live camera at once, as well as being stored for the next
        // launch.
        var cameraController = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
        if(cameraController != null)
            cameraController.cameraTurnSpeed = value;
    }

    public void OpenOptionsInGame()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(true);
        IsPaused = true;
        PauseGame(IsPaused);
    }

    public void CloseOptionInGame()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(false);
        IsPaused = false;
        PauseGame(IsPaused);
    }

    public void OpenCloseLevel()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        ExitPanel.gameObject.SetActive(true);
        IsPaused = true;
        PauseGame(IsPaused);
    }

    public void CloseThisLevel()
    {
        SceneManager.LoadScene(0);
    }

    public void NotCloseLevel()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        ExitPanel.gameObject.SetActive(false);
        IsPaused = false;
        PauseGame(IsPaused);
    }
    public void RestratLevel()
    {
        // Reloading by name resets every object in the level, including checkpoints and hearts,
        // while DataSave and GameControl persist because they are kept across loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void CloseRestartPanel()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        RestartPanel.SetActive(false);
        IsPaused = false;
        PauseGame(IsPaused);
    }

    public void OpenRestartPanel()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        RestartPanel.SetActive(true);
        IsPaused = true;
        PauseGame(IsPaused);
    }

    public void PauseGame(bool isPaused)
    {
        if (isPaused)
        {
            // The velocity is stored before freezing so the resume branch can give it back.
            velocityOfPlayer = Player.gameObject.GetComponent<Rigidbody>().velocity;
            Player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        else
        {
            // Clearing the FreezeAll bits removes every position and rotation lock, then the
            // stored velocity restarts the ball where it left off.
            Player.gameObject.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezeAll;
            Player.gameObject.GetComponent<Rigidbody>().velocity = velocityOfPlayer;
        }
    }
}
