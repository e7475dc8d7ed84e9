/*
 * Fills the end-of-level screen. It reads the level number from the scene name, colours one star
 * image per star earned in GameControl.control, and shows the best and current score and time. The
 * best values come from the save list for the current level type when that list has an entry for
 * this level; otherwise the current run's values are shown as best. The buttons return to scene 0,
 * reload this scene, or load the next build index, wrapping to 0 after the last.
 */
using Assets.Scripts.Constants;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class InGameMenu : MonoBehaviour
{
    public TextMeshProUGUI titleLevel;
    public TextMeshProUGUI isPassedText;
    public TextMeshProUGUI bestScore;
    public TextMeshProUGUI bestTime;
    public TextMeshProUGUI currentScore;
    public TextMeshProUGUI currentTime;
    public Image[] Stars;

    private void Start()
    {
        // Scene names are expected as prefix_number, e.g. "Level_3" gives 3; a name without an
        // underscore, or with a non-numeric second part, throws here.
        int currentLevel = int.Parse(SceneManager.GetActiveScene().name.Split('_')[1]);
        titleLevel.text = "Level " + currentLevel;
        int currentStars = GameControl.control.stars;
        if (currentStars > 0)
        {
            isPassedText.text = "Successful passed!";
            // Stars must hold at least as many images as the earned star count, or this indexes
            // past the array.
            for (int i = 0; i < currentStars; i++)
            {
                Stars[i].color = new Color(255, 255, 255, 255);
            }
        }
        else
        {
            isPassedText.text = "Please try again!";
        }
        string bestScoreText = "Best score: ";
        string bestTimeText = "Best time: ";

        // Count >= currentLevel means index currentLevel - 1 exists, e.g. level 3 needs a Count of
        // at least 3 and reads index 2; the type must also match, so a list that is long enough
        // but belongs to another type is skipped.
        if (DataSave.allLevelsSaveData.TytorialsSaveData.Count >= currentLevel && GameControl.control.TypeOfLevels == TypesOfLevels.Tytorial)
        {
            bestScoreText += DataSave.allLevelsSaveData.TytorialsSaveData[currentLevel - 1].Score.ToString();
            bestTimeText += DataSave.allLevelsSaveData.TytorialsSaveData[currentLevel - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.TytorialsSaveData[currentLevel - 1].Seconds).ToString("00");
        }
        else if (DataSave.allLevelsSaveData.EasySaveData.Count >= currentLevel && GameControl.control.TypeOfLevels == TypesOfLevels.Easy)
        {
            bestScoreText += DataSave.allLevelsSaveData.EasySaveData[currentLevel - 1].Score.ToString();
            bestTimeText += DataSave.allLevelsSaveData.EasySaveData[currentLevel - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.EasySaveData[currentLevel - 1].Seconds).ToString("00");
        }
        else if (DataSave.allLevelsSaveData.MediumSaveData.Count >= currentLevel && GameControl.control.TypeOfLevels == TypesOfLevels.Medium)
        {
            bestScoreText += DataSave.allLevelsSaveData.MediumSaveData[currentLevel - 1].Score.ToString();
            bestTimeText += DataSave.allLevelsSaveData.MediumSaveData[currentLevel - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.MediumSaveData[currentLevel - 1].Seconds).ToString("00");
        }
        else if (DataSave.allLevelsSaveData.HardSaveData.Count >= currentLevel && GameControl.control.TypeOfLevels == TypesOfLevels.Hard)
        {
            bestScoreText += DataSave.allLevelsSaveData.HardSaveData[currentLevel - 1].Score.ToString();
            bestTimeText += DataSave.allLevelsSaveData.HardSaveData[currentLevel - 1].Minutes + ":" + ((int)DataSave.allLevelsSaveData.HardSaveData[currentLevel - 1].Seconds).ToString("00");
        }
        else
        {
            // No saved entry for this level and type, so the best line shows the current run
            // instead.
            bestScoreText += GameControl.control.score;
            bestTimeText += GameControl.control.minutes + ":" + ((int)GameControl.control.seconds).ToString("00");
        }

        bestScore.text = bestScoreText;
        bestTime.text = bestTimeText;

        currentScore.text = "Score: " + GameControl.control.score;
        // Seconds are truncated and padded to two digits, so 2 minutes and 5.7 seconds reads 2:05.
        currentTime.text = "Time: " + GameControl.control.minutes + ":" + ((int)GameControl.control.seconds).ToString("00");
    }
    public void BackToMenu()
    {
        SceneManager.LoadScene(0);
    }
    public void PlayAgain()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void NextLevel()
    {
        // The next index lies past the last scene, so play wraps to index 0; e.g. with 10 scenes,
        // index 9 goes to 0 rather than 10.
        if ((SceneManager.GetActiveScene().buildIndex + 1) > (SceneManager.sceneCountInBuildSettings - 1))
        {
            SceneManager.LoadScene(0);
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
