/*
 * Runs a tutorial chain of tooltips and pauses the game through OpitonMenu while one is open.
 * Start shows InfoToolTipAllLevels. CloseChooseBallTooltip then moves one step per call: it goes
 * to PointingNextWallInfo, then InfoButtonOfWalls, and then it resumes play. When the Player
 * enters this trigger, ChooseBallTooltip opens and the game pauses, and the next close resumes
 * play. The only state the steps share is which tooltip object is active.
 */
using UnityEngine;

public class TytorialChooseBall : MonoBehaviour
{
    public GameObject InfoToolTipAllLevels;
    public GameObject PointingNextWallInfo;
    public GameObject InfoButtonOfWalls;
    public GameObject ChooseBallTooltip;
    public GameObject FullScreenButton;
    public GameObject OptionPanel;
    void Start()
    {
        InfoToolTipAllLevels.SetActive(true);
        FullScreenButton.SetActive(true);
        // Every pause or resume sets IsPaused and then calls PauseGame with the same value, so the
        // two always agree.
        OptionPanel.GetComponent<OpitonMenu>().IsPaused = true;
        OptionPanel.GetComponent<OpitonMenu>().PauseGame(true);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Nothing stops a second entry, so each time the Player enters, the tooltip shows again
        // and the game pauses again.
        if (other.gameObject.CompareTag("Player"))
        {
            ChooseBallTooltip.SetActive(true);
            FullScreenButton.SetActive(true);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = true;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(true);
        }
    }

   /// <summary>
   /// Only the first active tooltip in this order is handled per call. If a chain tooltip and
   /// ChooseBallTooltip are both open, the chain closes first.
   /// </summary>
   public void CloseChooseBallTooltip()
    {
        if (InfoToolTipAllLevels.activeSelf)
        {
            InfoToolTipAllLevels.SetActive(false);
            PointingNextWallInfo.SetActive(true);
        }
        else if (PointingNextWallInfo.activeSelf)
        {
            PointingNextWallInfo.SetActive(false);
            InfoButtonOfWalls.SetActive(true);
        }
        else if (InfoButtonOfWalls.activeSelf)
        {
            InfoButtonOfWalls.SetActive(false);
            FullScreenButton.SetActive(false);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = false;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(false);
        }

        else if (ChooseBallTooltip.activeSelf)
        {
            ChooseBallTooltip.SetActive(false);
            FullScreenButton.SetActive(false);
            OptionPanel.GetComponent<OpitonMenu>().IsPaused = false;
            OptionPanel.GetComponent<OpitonMenu>().PauseGame(false);
        }
    }
}
