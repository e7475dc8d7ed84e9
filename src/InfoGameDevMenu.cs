/*
 * Shows or hides the InfoDevPanel object, requesting a fresh banner ad each time it is opened or
 * closed.
 */
using UnityEngine;

public class InfoGameDevMenu : MonoBehaviour
{
    public GameObject InfoDevPanel;

    public void OpenInfoDev()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        InfoDevPanel.SetActive(true);
    }

    public void CloseInfoDev()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        InfoDevPanel.SetActive(false);
    }
}
