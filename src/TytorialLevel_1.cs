/*
 * One script serves several tutorial objects and picks its behaviour by GameObject name.
 * "TytorialTriggers" pauses at start while NavigateBallToolTip is showing. "TriggerCoinInfo" and
 * "TriggerCheckPoint" show their info and the Button and pause when the Player enters.
 * CloseToolTip handles the first open tooltip. The navigation and coin tooltips close and resume
 * play. The checkpoint tooltip gives way to InfoLivesToolTip, which resumes play when it closes.
 */
using UnityEngine;

public class TytorialLevel_1 : MonoBehaviour
{
    public GameObject CoinInfo;
    public GameObject Button;
    public GameObject CoinInfoAndTrigger;
    public GameObject CheckPointInfo;
    public GameObject CheckPointTrigger;
    public GameObject InfoLivesToolTip;
    public GameObject NavigateBallToolTip;
    public GameObject OptionPanel;


    void Start()
    {
        // The pause happens only if NavigateBallToolTip is already active when the scene starts.
        // Otherwise this object starts unpaused.
        if (this.gameObject.name == "TytorialTriggers" && NavigateBallToolTip.activeSelf)
        {
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = true;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Any object whose name matches neither string ignores the Player.
            if (this.gameObject.name == "TriggerCoinInfo")
            {
                CoinInfo.SetActive(true);
                Button.SetActive(true);
                OptionPanel.GetComponent<OpitonMenu>().IsPaused = true;
                OptionPanel.GetComponent<OpitonMenu>().PauseGame(true);
            }
            else if (this.gameObject.name == "TriggerCheckPoint")
            {
                CheckPointInfo.SetActive(true);
                Button.SetActive(true);
                OptionPanel.GetComponent<OpitonMenu>().IsPaused = true;
                OptionPanel.GetComponent<OpitonMenu>().PauseGame(true);
            }
        }
    }

    public void CloseToolTip()
    {
        // Branches are checked in this order and only one runs per call, so the navigation tooltip
        // is always closed before coin or checkpoint info.
        if (NavigateBallToolTip.activeSelf)
        {
            NavigateBallToolTip.SetActive(false);
            Button.SetActive(false);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = false;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(false);
        }
        else if (CoinInfo.activeSelf)
        {
            CoinInfoAndTrigger.SetActive(false);
            Button.SetActive(false);
            CoinInfo.SetActive(false);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = false;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(false);
        }

        else if (CheckPointInfo.activeSelf)
        {
            // This step leaves the Button shown and the game paused, because InfoLivesToolTip
            // opens now and the next call closes it and resumes play.
            CheckPointInfo.SetActive(false);
            CheckPointTrigger.SetActive(false);
            InfoLivesToolTip.SetActive(true);
        }
        else if (InfoLivesToolTip.activeSelf)
        {
            InfoLivesToolTip.SetActive(false);
            Button.SetActive(false);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = false;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(false);
        }
        
    }
}
