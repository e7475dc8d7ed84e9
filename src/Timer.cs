/*
 * Counts play time in minutes and seconds only while the finish panel is hidden, no cooldown is
 * active and OpitonMenu is not paused. It copies that time into GameControl for star rating and
 * saving.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public TextMeshProUGUI timerText;
    public GameObject FinishPlane;
    public GameObject CoolDown;
    public OpitonMenu opitonMenu;

    float seconds;    
    float minutes;

    void Update()
    {
        bool cooldownActive = CoolDown.GetComponent<CooldownScript>().isActiveCooldown;
        if (FinishPlane.activeSelf == false && cooldownActive == false && opitonMenu.IsPaused == false)
        {
            seconds += Time.deltaTime;
            // A minute rolls over at 60 s, keeping what passed beyond them.
            if (seconds >= 60f)
            {
                minutes++;
                seconds -= 60f;
            }
            GameControl.control.minutes = minutes;
            GameControl.control.seconds = seconds;
        }


        // The label is redrawn every frame even while stopped; seconds are truncated and padded,
        // so 65.7 s shows as 1:05.
        timerText.text = minutes + ":" + ((int)seconds).ToString("00");
    }
}
