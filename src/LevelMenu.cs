/*
 * Drives the level details panel and level launch. OpenLevelDetailsMenu reads the level number
 * from the clicked button's name and resets score, time and stars to defaults. It then fills them
 * from the save list of whichever tab in TabsPanel is active, if that list has an entry. PlayLevel
 * reads the number back from the title text, turns it into a build index by adding the level
 * counts of earlier tabs, and loads that scene. Both rely on TabsPanel being ordered tutorial,
 * easy, medium, hard, and on its tabs being named as in the switch.
 */
using Assets.Scripts.Constants;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class LevelMenu : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject LevelDetails;
    public TextMeshProUGUI TitleLevelDetails;
    public TextMeshProUGUI ScoreLevelDetails;
    public TextMeshProUGUI TimeLevelDetails;
    public Image[] StarsLevelDetails;

    public GameObject[] TabsPanel;

    public void BackToMainMenu()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(false);
        MainMenu.gameObject.SetActive(true);
    }

    public void BackToLevelTabs()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        this.gameObject.SetActive(false);
    }

    public void OpenLevelDetailsMenu(Button button)
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        LevelDetails.SetActive(true);
        // Button names are expected as prefix-number, e.g. "Level-4" gives 4; a name with no
        // hyphen throws.
        int levelNum = int.Parse(button.name.Split('-')[1]);
        // The " - " spacing matters: PlayLevel splits this text on " - " to recover the level
        // number.
        TitleLevelDetails.text = "Level - " + levelNum;
        ScoreLevelDetails.text = "Score: 0";
        TimeLevelDetails.text = "Time: 0:00";

        // Greys out every star first, so a level with no saved data, or with fewer stars, shows no
        // leftovers from the last level opened.
        for (int i = 0; i < StarsLevelDetails.Length; i++)
        {
            StarsLevelDetails[i].color = new Color(0.5f, 0.5f, 0.5f, 1);
        }

        if (TabsPanel[0].activeSelf)
        {
            // Count >= levelNum means index levelNum - 1 exists; levels beyond the saved list keep
            // the zero defaults set above.
            if (DataSave.allLevelsSaveData.TytorialsSaveData.Count >= levelNum)
            {
                ScoreLevelDetails.text = "Score: " + DataSave.allLevelsSaveData.TytorialsSaveData[levelNum - 1].Score;
                TimeLevelDetails.text = "Time: " + DataSave.allLevelsSaveData.TytorialsSaveData[levelNum - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.TytorialsSaveData[levelNum - 1].Seconds).ToString("00");
                PutStars(DataSave.allLevelsSaveData.TytorialsSaveData[levelNum - 1]);
            }
        }
        else if (TabsPanel[1].activeSelf)
        {
            if (DataSave.allLevelsSaveData.EasySaveData.Count >= levelNum)
            {
                ScoreLevelDetails.text = "Score: " + DataSave.allLevelsSaveData.EasySaveData[levelNum - 1].Score;
                TimeLevelDetails.text = "Time: " + DataSave.allLevelsSaveData.EasySaveData[levelNum - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.EasySaveData[levelNum - 1].Seconds).ToString("00");
                PutStars(DataSave.allLevelsSaveData.EasySaveData[levelNum - 1]);
            }
        }
        else if (TabsPanel[2].activeSelf)
        {
            if (DataSave.allLevelsSaveData.MediumSaveData.Count >= levelNum)
            {
                ScoreLevelDetails.text = "Score: " + DataSave.allLevelsSaveData.MediumSaveData[levelNum - 1].Score;
                TimeLevelDetails.text = "Time: " + DataSave.allLevelsSaveData.MediumSaveData[levelNum - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.MediumSaveData[levelNum - 1].Seconds).ToString("00");
                PutStars(DataSave.allLevelsSaveData.MediumSaveData[levelNum - 1]);
            }
        }
        else if (TabsPanel[3].activeSelf)
        {
            if (DataSave.allLevelsSaveData.HardSaveData.Count >= levelNum)
            {
                ScoreLevelDetails.text = "Score: " + DataSave.allLevelsSaveData.HardSaveData[levelNum - 1].Score;
                TimeLevelDetails.text = "Time: " + DataSave.allLevelsSaveData.HardSaveData[levelNum - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.HardSaveData[levelNum - 1].Seconds).ToString("00");
                PutStars(DataSave.allLevelsSaveData.HardSaveData[levelNum - 1]);
            }
        }
    }

    /// <summary>
    /// Whitens the first data.Stars images; StarsLevelDetails must hold at least that many.
    /// </summary>
    private void PutStars(LevelSaveData data)
    {
        for (int i = 0; i < data.Stars; i++)
        {
            StarsLevelDetails[i].color = new Color(1, 1, 1, 1);
        }
    }

    public void PlayLevel(Button button)
    {
        string activeTab = string.Empty;

        // With no active tab, activeTab stays empty and no offset is added; with several active,
        // the last in array order wins.
        foreach (var tab in TabsPanel)
        {
            if (tab.activeSelf)
            {
                activeTab = tab.name;
            }
        }
        var levelArr = TitleLevelDetails.text.Split(new string[] { " - " }, System.StringSplitOptions.RemoveEmptyEntries);
        // E.g. "Level - 4" splits into "Level" and "4", giving 4.
        int levelNum = int.Parse(levelArr[1]);

        // There is no tutorial case, so tutorial level n loads build index n. For other tabs the
        // earlier counts are added: if NumOfTytorialsLevels were 5 and NumOfEasyLevels 10, medium
        // level 2 would load index 17.
        switch (activeTab)
        {
            case "EasyPanel":
                levelNum += NumberOfLevelsByType.NumOfTytorialsLevels;
                break;
            case "MediumPanel":
                levelNum += NumberOfLevelsByType.NumOfEasyLevels + NumberOfLevelsByType.NumOfTytorialsLevels;
                break;
            case "HardPanel":
                levelNum += NumberOfLevelsByType.NumOfMediumLevels + NumberOfLevelsByType.NumOfEasyLevels + NumberOfLevelsByType.NumOfTytorialsLevels;
                break;
        }

        SceneManager.LoadScene(levelNum);
    }
}
