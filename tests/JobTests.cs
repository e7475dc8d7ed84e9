/*
 * Drives the game end to end: Play starts it afresh and runs text commands such as click, slide,
 * toggle, wait, enter, leave, fall and quit, Then runs more on the same scene, and the screen text
 * they return is what most assertions search. Several tests first write a JSON save file so the
 * game starts from given records, then read static state such as AudioListener.volume,
 * DataSave.allLevelsSaveData and GameControl.control, or live components found by name. Each
 * command acts on whatever scene the earlier ones left, so order within a test matters. The last
 * two tests call Engine.Reset and Step directly and build their own objects instead of going
 * through the menu.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the example's scenes and commands.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void SavedData_LoadsAtStart_StaysAcrossScenes_AndIsWrittenOnQuit()
    {
        // The file holds VolumeSlider 0.4 but no MusicSlider, so the 0.25 found after quit can
        // only come from the slide below.
        File.WriteAllText(SaveFile, "{\"VolumeSlider\":0.4,\"EasySaveData\":[{\"Score\":9,\"Stars\":1}]}");
        Play("click Options", "slide MusicSlider 0.25", "click OptionsBack");
        // Sliding the music leaves the master volume at the 0.4 loaded from the file.
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(9, DataSave.allLevelsSaveData.EasySaveData[0].Score);
        // Loading a level scene must not lose the loaded record before quit writes it.
        Then(ToLevel("Easy", 1));
        Then("quit");
        var saved = File.ReadAllText(SaveFile);
        Assert.Contains("\"MusicSlider\":0.25", saved);
        Assert.Contains("\"Score\":9", saved);
    }

    [Fact]
    public void MainMenu_OpensAndClosesItsPanels_ClicksSound_AndExitShowsTheInterstitialThenQuitsSaving()
    {
        var menu = "Buttons: Play, Options, Exit, Info\n";
        Assert.Contains("InfoText:", Play("click Info"));
        Assert.DoesNotContain("InfoText:", Then("click InfoClose"));
        Assert.Contains("Buttons: OptionsBack\n", Then("click Options"));
        Assert.Contains(menu, Then("click OptionsBack"));
        Assert.Contains("LevelsBack", Then("click Play"));
        Assert.Contains(menu, Then("click LevelsBack"));
        // Exit does not quit at once: HasQuit is still false right after the second Exit, and only
        // two seconds later has the game quit and written the save file.
        Assert.Contains(menu, Then("click Exit", "click Play", "wait 2", "click LevelsBack", "click Exit"));
        Assert.False(Engine.HasQuit);
        Assert.Contains("HandleInterstitialFailedToLoad event received with message: No ad network", Printed);
        Then("wait 2");
        Assert.True(Engine.HasQuit);
        Assert.True(File.Exists(SaveFile));
        Assert.Contains("Interstitial is not ready yet", Printed);
        // Ten clicks were made (Info, InfoClose, Options, OptionsBack, Play, LevelsBack, Exit,
        // Play, LevelsBack, Exit), each playing the click sound once.
        Assert.Equal(10, Regex.Matches(Printed, "Sound: click").Count);
    }

    [Fact]
    public void LevelTabs_SwapSpritesAndPanels_LightStars_AndUnlockTheNextLevel()
    {
        // Easy-1 has 2 stars and Easy-2 none, while every other tab has one starred record, so
        // each tab lists its level 2 and Easy stops there.
        File.WriteAllText(SaveFile, "{\"TytorialsSaveData\":[{\"Stars\":1}],\"EasySaveData\":[{\"Stars\":2},{\"Stars\":0}]," +
            "\"MediumSaveData\":[{\"Stars\":3}],\"HardSaveData\":[{\"Stars\":1}]}");
        Play("click Play");
        var tabs = new[] { "Tytorial", "Easy", "Medium", "Hard" };
        // Pairs each tab with its first level's stars: Tytorial 1, Easy 2, Medium 3, Hard 1.
        foreach (var (tab, stars) in tabs.Zip(new[] { 1, 2, 3, 1 }))
        {
            var screen = Then("click " + tab + "Tab");
            foreach (var other in tabs)
            {
                // GameObject.Find sees only live objects, so only the chosen tab's panel is found.
                Assert.Equal(other == tab ? "TabDown" : "TabUp", Live<Image>(other + "Tab").sprite.name);
                Assert.Equal(other == tab, GameObject.Find(other + "Panel") != null);
            }
            Assert.Contains("Stars of " + tab + "-1: " + stars, screen);
            Assert.Contains(tab + "-2,", screen);
        }
        // Easy-2 has no stars, so Easy-3 stays hidden.
        Assert.DoesNotContain("Easy-3", Then("click EasyTab"));
    }

    [Fact]
    public void LevelDetails_ShowTheSavedRecordOrNothing_PlayLoadsTheLevel_BackCloses()
    {
        // Seconds 7.9 must show as 07, so the time is cut to whole seconds, not rounded to 08.
        File.WriteAllText(SaveFile, "{\"EasySaveData\":[{\"Score\":12,\"Minutes\":1,\"Seconds\":7.9,\"Stars\":2}]}");
        var screen = Play("click Play", "click Easy-1");
        Assert.Contains("Title: Level - 1\nScore: Score: 12\nTime: Time: 1:07\n", screen);
        Assert.Contains("Stars of LevelDetails: 2", screen);
        // Easy-2 has no record, so score and time fall back to zero and no stars show.
        screen = Then("click Easy-2");
        Assert.Contains("Title: Level - 2\nScore: Score: 0\nTime: Time: 0:00\n", screen);
        Assert.DoesNotContain("Stars of LevelDetails", screen);
        Assert.DoesNotContain("Title:", Then("click DetailsBack"));
        Then("click Easy-2", "click PlayLevel");
        // The Easy-2 scene is build index 4, the value the finish test expects as
        // LastPlayedEasyLevel after Easy-1.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Options_MuteMusicVolumeAndCamera_AreAppliedAndSaved()
    {
        // Muting sets volume and MuteVolume to 0 and locks the volume slider.
        Play("click Options", "slide VolumeSlider 0.5", "toggle MuteAll");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0f, DataSave.allLevelsSaveData.MuteVolume);
        Assert.Contains("VolumeSlider is locked.", Then("slide VolumeSlider 0.7"));
        // Unmuting brings back the 0.5 set before the mute, not the 0.7 tried while locked, and
        // unlocks the slider.
        Then("toggle MuteAll");
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.True(Live<Slider>("VolumeSlider").interactable);
        // Menu values carry into the level: camera slider 4 becomes the camera's turn speed, and 6
        // set inside the level updates both the live camera and the save.
        Then("slide MusicSlider 0.3", "slide CameraSlider 4", "click OptionsBack");
        Assert.Equal(0.3f, DataSave.allLevelsSaveData.MusicSlider);
        Then(ToLevel("Easy", 1));
        Assert.Equal(4f, Live<CameraController>("Main Camera").cameraTurnSpeed);
        Then("click OptionsButton", "slide CameraSlider 6");
        Assert.Equal(6f, Live<CameraController>("Main Camera").cameraTurnSpeed);
        Assert.Equal(6f, DataSave.allLevelsSaveData.CameraSlider);
        // A mute set inside a level still holds back in the menu.
        Then("toggle MuteAll", "click CloseLevelButton", "click CloseYes", "click Options");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void Countdown_ShowsThreeTwoOne_ThenReleasesTheBallAndHidesItself()
    {
        // The ball stays frozen while the countdown drops by one each second; after the third it
        // hides and frees the ball.
        Assert.Contains("Countdown: 3", Play(ToLevel("Easy", 1)));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.Contains("Countdown: 2", Then("wait 1"));
        Assert.Contains("Countdown: 1", Then("wait 1"));
        Assert.DoesNotContain("Countdown", Then("wait 1"));
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
    }

    [Fact]
    public void Timer_CountsOnlyWhilePlaying_AndRollsAMinuteOverAtSixtySeconds()
    {
        Play(ToLevel("Easy", 1));
        // At 2.5 s the countdown is still running, so the timer has not started.
        Assert.Contains("Timer: 0:00", Then("wait 2.5"));
        Then("wait 0.5", "click OptionsButton");
        float counted = GameControl.control.seconds;
        Assert.True(counted > 0);
        // Five paused seconds add nothing: seconds stay exactly at the paused value.
        Assert.Contains("Timer: 0:00", Then("wait 5"));
        Assert.Equal(counted, GameControl.control.seconds);
        Then("click OptionsClose");
        // Runs to 59.6 s, then steps frame by frame to the rollover; 0.5 s later seconds lie
        // between 0.4 and 0.6, so they restarted near 0 at the minute rather than running past 60.
        Engine.Run(59.6f - GameControl.control.seconds);
        Assert.Contains("Timer: 0:59", Host.Screen());
        while (!Host.Screen().Contains("Timer: 1:00")) Engine.Step();
        Assert.Equal(1, GameControl.control.minutes);
        Engine.Run(0.5f);
        Assert.InRange(GameControl.control.seconds, 0.4f, 0.6f);
    }

    [Fact]
    public void Rolling_PushesTheBallWhereTheCameraFaces_AndTheTurnButtonsTurnTheCameraAroundIt()
    {
        Play(ToLevel("Easy", 1));
        // Four seconds is the 3 s countdown plus one of rolling; the push is along +z with no x
        // part.
        Then("wait 4");
        Assert.True(Ball.velocity.z > 0.5f);
        Assert.Equal(0f, Ball.velocity.x, 3);
        var camera = GameObject.Find("Main Camera").transform;
        var offset = camera.position - Ball.transform.position;
        // Holding Right for a second swings the camera to the ball's -x side while its horizontal
        // distance changes by at most 0.2, and the push gains +x.
        Then("down Right", "wait 1", "up Right");
        var turned = camera.position - Ball.transform.position;
        Assert.True(turned.x < -1f);
        Assert.InRange(new System.Numerics.Vector2(turned.x, turned.z).Length() - new System.Numerics.Vector2(offset.x, offset.z).Length(), -0.2f, 0.2f);
        Assert.True(Ball.velocity.x > 0.3f);
        // Holding Left twice as long carries the camera past its start to the +x side.
        Then("down Left", "wait 2", "up Left");
        Assert.True((camera.position - Ball.transform.position).x > 1f);
    }

    [Fact]
    public void Coins_SpinAndPulse_AddTheirScore_PlayASound_AndVanish()
    {
        Play(ToLevel("Easy", 1));
        var coin = GameObject.Find("Coin1").transform;
        var light = coin.GetComponent<Light>();
        float range = light.range;
        Then("wait 0.5");
        // A coin turned only about y would keep its up axis at x 0, so this needs a turn about
        // another axis.
        Assert.NotEqual(0f, (coin.rotation * Vector3.up).x, 2);
        // The light pulses: after half a second its range lies between 1.4 and 1.8 and differs
        // from the start.
        Assert.InRange(light.range, 1.4f, 1.8f);
        Assert.NotEqual(range, light.range);
        // Each coin adds 10 (Coin1 gives 10, Coin2 20) and is then gone.
        Assert.Contains("Score: 10\n", Then("enter Coin1"));
        Assert.Null(GameObject.Find("Coin1"));
        Assert.Contains("Sound: coin", Printed);
        Assert.Contains("Score: 20\n", Then("enter Coin2"));
    }

    [Fact]
    public void Checkpoint_SavesTheRespawnAndCameraPosition_AndTurnsOnTheNext()
    {
        Play(ToLevel("Easy", 1));
        Assert.Null(GameObject.Find("CheckPoint2"));
        Then("wait 3", "enter CheckPoint1");
        Assert.Null(GameObject.Find("CheckPoint1"));
        Assert.NotNull(GameObject.Find("CheckPoint2"));
        Assert.Contains("Sound: checkpoint", Printed);
        // The ball respawns at the checkpoint, z 10, with the camera at z 5, 5 units back along z.
        Then("fall");
        Assert.Equal(10f, Ball.transform.position.z);
        Assert.Equal(5f, GameObject.Find("Main Camera").transform.position.z, 1);
    }

    [Fact]
    public void BodyChanger_GivesItsMaterial_AndTheAbilityPutsItOnForFiveSeconds()
    {
        Play(ToLevel("Easy", 1));
        var body = Live<Renderer>("Player");
        // Entering the changer puts Ball_Stone on the ball and removes the changer.
        Then("enter BodyChanger");
        Assert.Equal("Ball_Stone", body.material.name);
        Assert.Null(GameObject.Find("BodyChanger"));
        Then("click Ability", "wait 5");
        Assert.Equal("Ball_Wood", body.material.name);
        // Second use: still Ball_Stone at 4.5 s, Ball_Wood at 5 s, which puts the effect's length
        // between 4.5 and 5 s.
        Then("click Ability", "wait 4.5");
        Assert.Equal("Ball_Stone", body.material.name);
        Then("wait 0.5");
        Assert.Equal("Ball_Wood", body.material.name);
    }

    [Fact]
    public void Wall_DestroysABallItsTypeDoesNotList_AndBreaksUnderOneItLists()
    {
        Play(ToLevel("Easy", 1));
        // A Wood ball is destroyed by this wall and replaced by a Destroyed_Wood copy; Instantiate
        // adds the (Clone) suffix.
        Then("wait 3", "enter Wall");
        Assert.Null(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("Destroyed_Wood(Clone)"));
        // A second later the ball respawns at (0, 0.5, 0) with one life fewer, and the wall's mesh
        // is untouched.
        var screen = Then("wait 1");
        Assert.Contains("Lives: 2", screen);
        Assert.Contains("Ball: (0.00, 0.50, 0.00)", screen);
        Assert.NotNull(GameObject.Find("WallMesh"));
        // With the stone body the wall breaks instead: mesh removed, a BrokenWall copy spawned,
        // ball kept, and the earlier debris is gone by now.
        Then("enter BodyChanger", "enter Wall");
        Assert.Null(GameObject.Find("WallMesh"));
        Assert.NotNull(GameObject.Find("BrokenWall(Clone)"));
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Contains("Sound: wall", Printed);
        Assert.Null(GameObject.Find("Destroyed_Wood(Clone)"));
        // NextWall1 reads Wood while the ball is in the wall and turns empty once it leaves, when
        // the Wall object is removed too.
        Assert.Contains("NextWall1: Wood\n", Host.Screen());
        Assert.Contains("NextWall1: \n", Then("leave Wall"));
        Assert.Null(GameObject.Find("Wall"));
    }

    [Fact]
    public void Falling_RespawnsFrozenAndTakesALife_AndTheLastOneBringsTheDeadPanel()
    {
        Play(ToLevel("Easy", 1));
        var screen = Then("wait 3", "fall");
        Assert.Contains("Lives: 2", screen);
        Assert.Contains("Ball: (0.00, 0.50, 0.00)", screen);
        // After a fall the ball is frozen and released a second later.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Then("wait 1");
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
        // Starting from three lives, the second and third falls still respawn; the fourth brings
        // the dead panel.
        Assert.DoesNotContain("DeadText", Then("fall", "fall"));
        Assert.Contains("DeadText", Then("fall"));
        // On the dead panel the ball stays frozen past the 1 s release a respawn gets.
        Then("wait 1.2");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        // DeadAgain restores three lives; four more falls bring the panel back and DeadToMenu
        // loads Menu.
        Assert.Contains("Lives: 3", Then("click DeadAgain"));
        Then("fall", "fall", "fall", "fall", "click DeadToMenu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Finish_RatesSavesAndShowsTheResult_ThenNextAgainAndMenu()
    {
        Play(ToLevel("Easy", 1));
        // Two coins give 20 points and the time shown is 0:00; this is rated 3 stars.
        var screen = Then("wait 3", "enter Coin1", "enter Coin2", "leave FinishLine");
        Assert.Contains("FinishTitle: Level 1\nIsPassed: Successful passed!\nBestScore: Best score: 20\n" +
            "BestTime: Best time: 0:00\nCurrentScore: Score: 20\nCurrentTime: Time: 0:00\n", screen);
        Assert.Contains("Stars of FinishPanel: 3", screen);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        // Exactly one Easy record is saved with this run's score and stars.
        var record = Assert.Single(DataSave.allLevelsSaveData.EasySaveData);
        Assert.Equal((20, 3), (record.Score, record.Stars));
        Assert.Equal(4, DataSave.allLevelsSaveData.LastPlayedEasyLevel);
        // The next-level button loads Easy_2; finishing there, Again reloads Easy_2 and Menu
        // returns to the menu.
        Assert.Contains("== Easy_2", Then("click PlayButton"));
        Assert.Contains("== Easy_2", Then("leave FinishLine", "click Again"));
        Assert.Contains("== Menu", Then("leave FinishLine", "click Menu"));
    }

    [Fact]
    public void LevelPanels_PauseAndResume_ConfirmLeavingAndRestarting_AndShowTheLevel()
    {
        Play(ToLevel("Easy", 1));
        Then("wait 4");
        var velocity = Ball.velocity;
        Then("click OptionsButton", "wait 1");
        Assert.Equal(0f, Ball.velocity.z);
        Then("click OptionsClose");
        // Closing the options restores the pre-pause velocity, read 0.2 higher to two places, so
        // the ball does not restart from rest.
        Assert.Equal(velocity.z + 0.2f, Ball.velocity.z, 2);
        // Each panel freezes the ball on opening and releases it on closing.
        foreach (var (open, panel, close) in new[] { ("ExitButton", "ExitText", "ExitNo"),
            ("RestartButton", "RestartText", "RestartNo"), ("WallInfoButton", "LevelNumber: Level 1", "WallInfoClose") })
        {
            Assert.Contains(panel, Then("click " + open));
            Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
            Assert.DoesNotContain(panel, Then("click " + close));
            Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
        }
        Assert.Contains("CloseLevelText", Then("click OptionsButton", "click CloseLevelButton"));
        Assert.DoesNotContain("CloseLevelText", Then("click CloseNo"));
        // Restarting brings the countdown back to 3; CloseYes and ExitYes both lead to the menu.
        Assert.Contains("Countdown: 3", Then("click OptionsClose", "click RestartButton", "click RestartYes"));
        Assert.Contains("== Menu", Then("click OptionsButton", "click CloseLevelButton", "click CloseYes"));
        Then(ToLevel("Easy", 1));
        Assert.Contains("== Menu", Then("click ExitButton", "click ExitYes"));
    }

    [Fact]
    public void TutorialOne_OpensItsTips_AndTheCloseButtonWalksTheChain()
    {
        // The opening tip keeps the ball frozen even after the 3 s countdown; closing it frees the
        // ball.
        Assert.Contains("NavigateBallTip", Play(ToLevel("Tytorial", 1)));
        Then("wait 3");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.DoesNotContain("NavigateBallTip", Then("click TipClose"));
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
        Assert.Contains("CoinTip", Then("enter TriggerCoinInfo"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.DoesNotContain("CoinTip", Then("click TipClose"));
        // The coin trigger is removed once its tip closes, so it cannot fire again.
        Assert.Null(GameObject.Find("TriggerCoinInfo"));
        Assert.Contains("CheckPointTip", Then("enter TriggerCheckPoint"));
        // Closing CheckPointTip opens LivesTip with the ball still frozen; closing that ends the
        // chain and frees the ball.
        var screen = Then("click TipClose");
        Assert.Contains("LivesTip", screen);
        Assert.DoesNotContain("CheckPointTip", screen);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.DoesNotContain("TipClose", Then("click TipClose"));
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
    }

    [Fact]
    public void TutorialTwo_WalksItsStartingTips_ThenTheChooseBallTip()
    {
        // A star on tutorial 1 lists tutorial 2 in the menu, which ToLevel needs.
        File.WriteAllText(SaveFile, "{\"TytorialsSaveData\":[{\"Stars\":1}]}");
        Assert.Contains("AllLevelsTip", Play(ToLevel("Tytorial", 2)));
        Then("wait 3");
        // FullScreenButton steps through AllLevelsTip, NextWallTip and WallButtonTip; the third
        // press ends the chain and frees the ball.
        Assert.Contains("NextWallTip", Then("click FullScreenButton"));
        Assert.Contains("WallButtonTip", Then("click FullScreenButton"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.DoesNotContain("FullScreenButton", Then("click FullScreenButton"));
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
        Assert.Contains("ChooseBallTip", Then("enter ChooseBallTrigger"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Ball.constraints);
        Assert.DoesNotContain("ChooseBallTip", Then("click FullScreenButton"));
        Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
    }

    [Fact]
    public void Ads_ABannerLiftsThePanel_AndItsFailurePutsItBack()
    {
        Play();
        var panel = Live<RectTransform>("PanelHoldAllElements");
        // The banner lifts the panel's bottom edge to 150.
        Live<Button>("Play").onClick.Invoke();
        Assert.Equal(150f, panel.offsetMin.y);
        // 0.2 s later the banner's failure has put the edge back to 0.
        Engine.Run(0.2f);
        Assert.Equal(0f, panel.offsetMin.y);
        var failure = "HandleFailedToReceiveAd event received with message: No ad network";
        Then("click Easy-1");
        // Counts banner failures so far; loading the level must add exactly one.
        int failures = Regex.Matches(Printed, failure).Count;
        Then("click PlayLevel");
        Assert.Equal(failures + 1, Regex.Matches(Printed, failure).Count);
    }

    [Fact]
    public void RouteGenerator_PlacesTenCopiesTenUnitsApartAlongX()
    {
        Engine.Reset();
        var route = new GameObject("Route");
        var generator = new GameObject("Generator");
        generator.transform.position = new Vector3(0, 1, 2);
        generator.AddComponent<TestAutoGenerate>().route = route;
        Engine.Step();
        var copies = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Route(Clone)").ToList();
        // Copy i sits 10 * i along x from the generator: i = 1 gives (10, 1, 2), i = 10 gives
        // (100, 1, 2).
        Assert.Equal(Enumerable.Range(1, 10).Select(i => new Vector3(10 * i, 1, 2)), copies.Select(t => t.position));
    }

    [Fact]
    public void TextSpawner_MakesTextMeshProTexts_OrTextMeshesWithTheFont()
    {
        Engine.Reset();
        new GameObject("Spawner").AddComponent<Benchmark03>().NumberOfNPC = 3;
        var font = new Font { material = new Material() };
        // SpawnType 1 makes TextMesh objects with the given font; at the default count twelve are
        // expected, each with the font's material on the Renderer that RequireComponent adds.
        var legacy = new GameObject("Legacy").AddComponent<Benchmark03>();
        legacy.SpawnType = 1;
        legacy.TheFont = font;
        Engine.Step();
        var texts = Object.FindObjectsOfType<TextMeshPro>();
        Assert.Equal(3, texts.Length);
        Assert.All(texts, t => Assert.Equal(("@", 96f), (t.text, t.fontSize)));
        var meshes = Object.FindObjectsOfType<TextMesh>();
        Assert.Equal(12, meshes.Length);
        Assert.All(meshes, m => Assert.Equal(("@", font, font.material), (m.text, m.font, m.GetComponent<Renderer>().sharedMaterial)));
    }
}
