/*
 * Runs scenes through the GameTest harness to check finish-panel stars, record replacement, the
 * unlock counter, build indices per level tab, best-score display, moving on from the last scene,
 * and defaults for an unparsable save. A test may write SaveFile first, then starts with Play and
 * sends textual steps through Then, which returns the rendered screen text that the asserts
 * search. GameControl.control and DataSave.allLevelsSaveData are read straight after the steps.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>A level worth 20 in 60 s: score quarters of 5, time quarters of 15 s.</summary>
    [Theory]
    [InlineData(2, 0, 3, "Successful passed!")]
    [InlineData(1, 0, 2, "Successful passed!")]
    [InlineData(0, 0, 1, "Successful passed!")]
    [InlineData(2, 88, 2, "Successful passed!")]
    [InlineData(1, 95, 1, "Successful passed!")]
    [InlineData(0, 110, 0, "Please try again!")]
    public void Finish_RatesStarsByScoreAndTimeQuarters(int coins, float seconds, int stars, string verdict)
    {
        Play(ToLevel("Easy", 1));
        Then("wait 3");
        for (int i = 1; i <= coins; i++) Then("enter Coin" + i);
        Engine.Run(seconds);
        // With two coins and no extra time the run rates 3 stars; the same two coins after 88 s
        // rate only 2.
        var screen = Then("leave FinishLine");
        Assert.Equal(stars, GameControl.control.stars);
        Assert.Contains("IsPassed: " + verdict, screen);
        // In these rows the next-level button is enabled exactly when at least one star was
        // earned.
        Assert.Equal(stars > 0, Live<Button>("PlayButton").interactable);
    }

    [Fact]
    public void Record_IsReplacedOnlyByMoreStars_OrEqualStarsAndAHigherScore()
    {
        // Both saved Easy records hold 2 stars; record 0 scores 10 and record 1 scores 5.
        File.WriteAllText(SaveFile, "{\"EasySaveData\":[{\"Score\":10,\"Minutes\":5,\"Stars\":2},{\"Score\":5,\"Minutes\":5,\"Stars\":2}]}");
        Play(ToLevel("Easy", 1));
        Then("wait 3", "enter Coin1", "leave FinishLine");
        // One coin scores 10, which equals record 0's score at equal stars, so its Minutes stay 5.
        Assert.Equal(5f, DataSave.allLevelsSaveData.EasySaveData[0].Minutes);
        Then("click PlayButton", "wait 3", "enter Coin1", "leave FinishLine");
        // The next level's record rises from 5 to this run's 10, with Minutes reset to 0.
        Assert.Equal((10, 0f), (DataSave.allLevelsSaveData.EasySaveData[1].Score, DataSave.allLevelsSaveData.EasySaveData[1].Minutes));
        SceneManager.LoadScene("Easy_1");
        Then("wait 3", "enter Coin1", "enter Coin2", "leave FinishLine");
        // Two coins raise the stars from 2 to 3, so record 0 is replaced.
        Assert.Equal((20, 3), (DataSave.allLevelsSaveData.EasySaveData[0].Score, DataSave.allLevelsSaveData.EasySaveData[0].Stars));
    }

    [Fact]
    public void UnlockCounter_MovesOnANewRecordOnly_AndStopsAtTheTypesLastLevel()
    {
        Play(ToLevel("Easy", 1));
        Then("wait 3", "leave FinishLine");
        // The counter starts at 3 by default, so a first record moves it to 4.
        Assert.Equal(4, DataSave.allLevelsSaveData.LastPlayedEasyLevel);
        Then("click Again", "wait 3", "leave FinishLine");
        Assert.Equal(4, DataSave.allLevelsSaveData.LastPlayedEasyLevel);
        DataSave.allLevelsSaveData.LastPlayedHardLevel = 67;
        SceneManager.LoadScene("Hard_20");
        Then("wait 3", "leave FinishLine");
        // Finishing Hard_20 leaves the preset 67 unchanged.
        Assert.Equal(67, DataSave.allLevelsSaveData.LastPlayedHardLevel);
        Assert.False(Live<Button>("PlayButton").interactable);
    }

    [Theory]
    [InlineData("Tytorial", 1)]
    [InlineData("Easy", 3)]
    [InlineData("Medium", 28)]
    [InlineData("Hard", 48)]
    public void PlayLevel_AddsTheEarlierTypesLevelsToTheBuildIndex(string tab, int buildIndex)
    {
        Play(ToLevel(tab, 1));
        // The expected indices imply 25 Easy levels (28 − 3) and 20 Medium levels (48 − 28).
        Assert.Equal((tab + "_1", buildIndex), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void FinishPanelBest_ComesFromTheSave_OrFallsBackToThisRun()
    {
        File.WriteAllText(SaveFile, "{\"EasySaveData\":[{\"Score\":20,\"Minutes\":1,\"Seconds\":5.5,\"Stars\":3}]}");
        Play(ToLevel("Easy", 1));
        var screen = Then("wait 3", "leave FinishLine");
        // Seconds 5.5 prints as 1:05, so the fraction is dropped.
        Assert.Contains("BestScore: Best score: 20\nBestTime: Best time: 1:05\nCurrentScore: Score: 0\n", screen);
        SceneManager.LoadScene("Easy_3");
        screen = Then("wait 3", "enter Coin1", "leave FinishLine");
        // Easy_3 has no saved record, so the best values come from this run.
        Assert.Contains("BestScore: Best score: 10\nBestTime: Best time: 0:00\nCurrentScore: Score: 10\n", screen);
    }

    [Fact]
    public void NextLevel_AfterTheLastScene_GoesToTheMenu()
    {
        Play();
        SceneManager.LoadScene(SceneManager.sceneCountInBuildSettings - 1);
        Assert.Contains("== Menu", Then("leave FinishLine", "click PlayButton"));
    }

    [Fact]
    public void UnreadableSaveFile_LeavesTheDefaults()
    {
        File.WriteAllText(SaveFile, "not json");
        Play();
        Assert.Empty(DataSave.allLevelsSaveData.EasySaveData);
        Assert.Equal(3, DataSave.allLevelsSaveData.LastPlayedEasyLevel);
        // These are the values the asserts expect when the text cannot be parsed.
        Assert.Equal(10f, DataSave.allLevelsSaveData.CameraSlider);
    }
}
