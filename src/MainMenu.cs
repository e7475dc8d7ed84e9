/*
 * Main menu buttons. Opening levels or options hides this menu, shows the target panel and
 * requests a new banner. Exit loads an interstitial, waits two seconds, shows it if it has loaded
 * by then, and quits.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject LevelMenu;
    public GameObject OptionMenu;

    public void OpenLevels()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(false);
        LevelMenu.gameObject.SetActive(true);
    }
    public void Option()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(false);
        OptionMenu.gameObject.SetActive(true);
    }
    public void Exit()
    {
        GoogleMobileAdsDemoScript.RequestInterstitial();
        StartCoroutine("WaitForSec");
    }

    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(2);
        GoogleMobileAdsDemoScript.ShowInterstitial();
        Application.Quit();
    }
}
