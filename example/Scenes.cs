/*
 * Builds every scene's objects in code. Register adds "Menu" and then one scene per level type and
 * number. All levels share the Level builder, which reads its type and number back from the active
 * scene name. Small helpers create objects, set their position, and wire component fields and
 * UnityEvent listeners. Menu builds the main, info, options and level-select panels. Level builds
 * the HUD, its menus, the tutorial tips and a straight track along z. Presses is shared with Host:
 * each Level call refills it with the camera turn actions.
 */
using System.Collections.Generic;
using Assets.Scripts.Constants;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, wired as the scene files would wire them: "Menu", then every level, named
/// Type_N, in build order.
/// </summary>
public static class Scenes
{
    /// <summary>The press and release actions of the camera's turn buttons.</summary>
    public static readonly Dictionary<GameObject, (UnityAction down, UnityAction up)> Presses =
        new Dictionary<GameObject, (UnityAction, UnityAction)>();

    /// <summary>
    /// Pairs by index with Counts(): Types[t] has Counts()[t] levels. This order also fixes the
    /// build order.
    /// </summary>
    public static readonly string[] Types =
        { TypesOfLevels.Tytorial, TypesOfLevels.Easy, TypesOfLevels.Medium, TypesOfLevels.Hard };

    /// <summary>
    /// Returns a new array on each call, read from NumberOfLevelsByType.
    /// </summary>
    public static int[] Counts()
    {
        return new[] { NumberOfLevelsByType.NumOfTytorialsLevels, NumberOfLevelsByType.NumOfEasyLevels,
            NumberOfLevelsByType.NumOfMediumLevels, NumberOfLevelsByType.NumOfHardLevels };
    }

    /// <summary>
    /// Build indices follow call order: "Menu" is 0 and the levels follow type by type. For
    /// example, if there were three tutorials, Easy_1 would be index 4. The "_" separator is what
    /// Level splits on.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        var counts = Counts();
        for (int t = 0; t < Types.Length; t++)
            for (int n = 1; n <= counts[t]; n++)
                Engine.AddScene(Types[t] + "_" + n, Level);
    }

    /// <summary>
    /// Parents the object first, so the zero local position is the parent's origin; an object with
    /// no parent starts at the world origin. The object is set active last, after it is placed.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.SetParent(parent.transform);
        made.transform.localPosition = Vector3.zero;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Sets the world position and returns the same object, so it can be chained after Make.
    /// </summary>
    static GameObject At(this GameObject made, float x, float y, float z)
    {
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static Button Click(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        // Adds ClickSound and takes the Button from the same object before wiring the listener.
        var button = Make(name, parent, active).AddComponent<ClickSound>().GetComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static TextMeshProUGUI Tmp(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Creates Star1 to Star3 at half grey and half alpha. Host.Screen counts a star only at full
    /// red and alpha, so these all start unlit.
    /// </summary>
    static Image[] Stars(GameObject parent)
    {
        var stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            stars[i] = Make("Star" + (i + 1), parent).AddComponent<Image>();
            stars[i].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        return stars;
    }

    /// <summary>
    /// The root "Canvas" carries an AudioSource with a clip named "click". Every scene element
    /// hangs from the returned "PanelHoldAllElements" panel, not from the root.
    /// </summary>
    static GameObject Canvas()
    {
        var canvas = Make("Canvas");
        canvas.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        var panel = Make("PanelHoldAllElements", canvas);
        panel.AddComponent<RectTransform>();
        return panel;
    }

    /// <summary>The mute toggle and the three sliders, wired to the options menu.</summary>
    static void OptionControls(GameObject panel, OpitonMenu options)
    {
        // Fills the options menu's object fields and wires each control's change event to it. Menu
        // and Level share this helper, so both scenes expose the same four control names.
        options.ToggleMuteAll = Make("MuteAll", panel);
        options.ToggleMuteAll.AddComponent<Toggle>().onValueChanged.AddListener(options.MuteAll);
        options.MusicSlider = Make("MusicSlider", panel);
        options.MusicSlider.AddComponent<Slider>().onValueChanged.AddListener(options.MusicSliderChange);
        options.VolumeSlider = Make("VolumeSlider", panel);
        options.VolumeSlider.AddComponent<Slider>().onValueChanged.AddListener(options.VolumeSliderChange);
        options.CameraSlider = Make("CameraSlider", panel);
        options.CameraSlider.AddComponent<Slider>().onValueChanged.AddListener(options.CameraSliderChange);
    }

    static void Menu()
    {
        Make("Main Camera", tag: "MainCamera");
        var panel = Canvas();

        var main = Make("MainMenu", panel);
        var mainMenu = main.AddComponent<MainMenu>();
        var info = main.AddComponent<InfoGameDevMenu>();
        // Starts inactive, so Host's Find cannot reach InfoText or InfoClose until OpenInfoDev
        // shows the panel.
        info.InfoDevPanel = Make("InfoPanel", panel, false);
        Label("InfoText", info.InfoDevPanel, "A ball game: turn the camera and the ball rolls where it faces.");
        Click("InfoClose", info.InfoDevPanel, info.CloseInfoDev);

        var optionsPanel = Make("OptionsPanel", panel, false);
        var options = optionsPanel.AddComponent<OpitonMenu>();
        options.MainMenu = main;
        OptionControls(optionsPanel, options);
        Click("OptionsBack", optionsPanel, options.BackToMenu);

        // Starts inactive, so no tab or level button can be found until Play opens this panel.
        var levels = Make("LevelsPanel", panel, false);
        var levelMenu = levels.AddComponent<LevelMenu>();
        var tabs = levels.AddComponent<LevelTabsMenu>();
        mainMenu.LevelMenu = levels;
        mainMenu.OptionMenu = optionsPanel;
        Click("Play", main, mainMenu.OpenLevels);
        Click("Options", main, mainMenu.Option);
        Click("Exit", main, mainMenu.Exit);
        Click("Info", main, info.OpenInfoDev);

        tabs.ImageButtonUp = new Sprite { name = "TabUp" };
        tabs.ImageButtonDown = new Sprite { name = "TabDown" };
        tabs.Tabs = new GameObject[4];
        tabs.Planes = new GameObject[4];
        var starGroups = new GameObject[4][];
        var counts = Counts();
        var tabClicks = new UnityAction[] { tabs.TytorialClick, tabs.EasyClick, tabs.MediumClick, tabs.HardClick };
        for (int t = 0; t < 4; t++)
        {
            // Tab i is wired to the i-th click action, so tab order follows Types: Tytorial, Easy,
            // Medium, Hard.
            tabs.Tabs[t] = Click(Types[t] + "Tab", levels, tabClicks[t]).gameObject;
            tabs.Tabs[t].AddComponent<Image>();
        }
        for (int t = 0; t < 4; t++)
        {
            tabs.Planes[t] = Make(Types[t] + "Panel", levels);
            starGroups[t] = new GameObject[counts[t]];
            for (int n = 1; n <= counts[t]; n++)
            {
                Button level = null;
                // The variable is declared first so the lambda can capture it. It is assigned
                // before any click can happen, so each button passes itself to
                // OpenLevelDetailsMenu.
                level = Click(Types[t] + "-" + n, tabs.Planes[t], () => levelMenu.OpenLevelDetailsMenu(level));
                // Only the first level of each type starts clickable.
                level.interactable = n == 1;
                // The holder is named "Stars" so that Host.Screen groups these stars under the
                // button name, for example "Stars of Easy-2".
                starGroups[t][n - 1] = Make("Stars", level.gameObject);
                Stars(starGroups[t][n - 1]);
            }
        }
        tabs.TytorialStars = starGroups[0];
        tabs.EasyStars = starGroups[1];
        tabs.MediumStars = starGroups[2];
        tabs.HardStars = starGroups[3];
        Click("LevelsBack", levels, levelMenu.BackToMainMenu);

        var details = Make("LevelDetails", levels, false);
        var detailsMenu = details.AddComponent<LevelMenu>();
        // The level list and the details panel use separate LevelMenu instances, given the same
        // panels here so either can switch between them.
        foreach (var menu in new[] { levelMenu, detailsMenu })
        {
            menu.MainMenu = main;
            menu.LevelDetails = details;
            menu.TabsPanel = tabs.Planes;
        }
        // Chained assignments give both LevelMenu instances the same labels and stars.
        levelMenu.TitleLevelDetails = detailsMenu.TitleLevelDetails = Tmp("Title", details);
        levelMenu.ScoreLevelDetails = detailsMenu.ScoreLevelDetails = Tmp("Score", details);
        levelMenu.TimeLevelDetails = detailsMenu.TimeLevelDetails = Tmp("Time", details);
        levelMenu.StarsLevelDetails = detailsMenu.StarsLevelDetails = Stars(details);
        Button play = null;
        // Declared first for the same reason as the level buttons: the lambda passes this button
        // to PlayLevel.
        play = Click("PlayLevel", details, () => detailsMenu.PlayLevel(play));
        Click("DetailsBack", details, detailsMenu.BackToLevelTabs);

        Make("DataSave").AddComponent<DataSave>();
        Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void Level()
    {
        // "Easy_3" splits into "Easy" and "3", which become the level's type and number below.
        var nameParts = SceneManager.GetActiveScene().name.Split('_');
        // Raised so that, once CameraController tilts it up by 12.366 degrees, its forward is level.
        var camera = Make("Main Camera", tag: "MainCamera").At(0, 0.5f + 5 * System.MathF.Tan(12.366f * Mathf.Deg2Rad), -5);
        var cameraController = camera.AddComponent<CameraController>();
        var ball = Make("Player", tag: "Player").At(0, 0.5f, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Renderer>().material = new Material { name = "Ball_Wood" };
        ball.AddComponent<Collider>();
        var player = ball.AddComponent<PlayerControler>();
        cameraController.player = ball;
        Make("GameControl").AddComponent<GameControl>();
        Make("Ads").AddComponent<AdsInGame>();

        var panel = Canvas();
        player.mainCamera = camera;
        player.speed = 60;
        player.score = Tmp("Score", panel, "0");
        var timer = Make("Timer", panel).AddComponent<Timer>();
        timer.timerText = timer.gameObject.AddComponent<TextMeshProUGUI>();
        var countdown = Make("Countdown", panel).AddComponent<CooldownScript>();
        countdown.textCountDown = countdown.gameObject.AddComponent<Text>();
        countdown.player = ball;
        // The countdown object is also the timer's CoolDown.
        timer.CoolDown = countdown.gameObject;

        var heartFill = new Texture2D { name = "heartFill" };
        // The list holds the filled heart first and the empty one second. All three hearts start
        // filled, so Screen shows three lives.
        player.textureImages = new List<Texture> { heartFill, new Texture2D { name = "heartEmpty" } };
        player.liveImages = new List<RawImage>();
        for (int i = 1; i <= 3; i++)
        {
            player.liveImages.Add(Make("Heart" + i, panel).AddComponent<RawImage>());
            player.liveImages[i - 1].texture = heartFill;
        }
        // Cleared first so the previous level's destroyed buttons do not stay as keys.
        Scenes.Presses.Clear();
        // Left and Right get empty click listeners. They act only through the press and release
        // actions stored in Presses, which Host's "down" and "up" commands invoke.
        Scenes.Presses[Click("Left", panel, () => { }).gameObject] = (cameraController.LeftButton_Down, cameraController.LeftButton_Up);
        Scenes.Presses[Click("Right", panel, () => { }).gameObject] = (cameraController.RightButton_Down, cameraController.RightButton_Up);
        Click("Ability", panel, player.ChangeMaterialOnPressAbillityButton);

        var optionsPanel = Make("OptionsPanel", panel, false);
        var options = optionsPanel.AddComponent<OpitonMenu>();
        OptionControls(optionsPanel, options);
        options.Player = ball;
        countdown.OpitonMenu = timer.opitonMenu = options;
        Click("OptionsClose", optionsPanel, options.CloseOptionInGame);
        var closeLevel = Make("CloseLevel", panel, false).AddComponent<CloseLevel>();
        // The CloseLevel panel starts inactive. The button that opens it sits inside the options
        // panel, so the options panel must be open before it can be clicked.
        Click("CloseLevelButton", optionsPanel, closeLevel.OpenCloseLevel);
        Label("CloseLevelText", closeLevel.gameObject, "Close this level?");
        Click("CloseYes", closeLevel.gameObject, closeLevel.CloseThisLevel);
        Click("CloseNo", closeLevel.gameObject, closeLevel.NotCloseLevel);
        options.ExitPanel = Make("ExitPanel", panel, false);
        Label("ExitText", options.ExitPanel, "Leave the level?");
        Click("ExitYes", options.ExitPanel, options.CloseThisLevel);
        Click("ExitNo", options.ExitPanel, options.NotCloseLevel);
        options.RestartPanel = Make("RestartPanel", panel, false);
        Label("RestartText", options.RestartPanel, "Restart the level?");
        Click("RestartYes", options.RestartPanel, options.RestratLevel);
        Click("RestartNo", options.RestartPanel, options.CloseRestartPanel);
        var wallInfo = Make("WallInfoPanel", panel, false).AddComponent<WallInformation>();
        wallInfo.opitonMenu = options;
        wallInfo.levelNumber = Tmp("LevelNumber", wallInfo.gameObject);
        Label("WallInfoText", wallInfo.gameObject, "A wall breaks only under a ball of a type that its type lists.");
        Click("WallInfoClose", wallInfo.gameObject, wallInfo.CloseInfoPanel);
        Click("OptionsButton", panel, options.OpenOptionsInGame);
        Click("ExitButton", panel, options.OpenCloseLevel);
        Click("RestartButton", panel, options.OpenRestartPanel);
        Click("WallInfoButton", panel, wallInfo.OpenInfoPanel);

        var finish = Make("FinishPanel", panel, false);
        var inGameMenu = finish.AddComponent<InGameMenu>();
        inGameMenu.titleLevel = Tmp("FinishTitle", finish);
        inGameMenu.isPassedText = Tmp("IsPassed", finish);
        inGameMenu.bestScore = Tmp("BestScore", finish);
        inGameMenu.bestTime = Tmp("BestTime", finish);
        inGameMenu.currentScore = Tmp("CurrentScore", finish);
        inGameMenu.currentTime = Tmp("CurrentTime", finish);
        inGameMenu.Stars = Stars(finish);
        Click("PlayButton", finish, inGameMenu.NextLevel);
        Click("Again", finish, inGameMenu.PlayAgain);
        Click("Menu", finish, inGameMenu.BackToMenu);
        // The player and the timer share one finish panel.
        player.FinishPanel = timer.FinishPlane = finish;

        player.DeadPanel = Make("DeadPanel", panel, false);
        var deadMenu = player.DeadPanel.AddComponent<DeadMenu>();
        deadMenu.Player = ball;
        Label("DeadText", player.DeadPanel, "No lives left.");
        Click("DeadToMenu", player.DeadPanel, deadMenu.BackToMainMenu);
        Click("DeadAgain", player.DeadPanel, deadMenu.PlayAgain);
        player.DeactivateButtons = Make("DeactivateButtons", panel, false);

        var nextWalls = Make("NextWalls", panel).AddComponent<PassWall>();
        nextWalls.nextWallText = new List<TextMeshProUGUI> { Tmp("NextWall1", nextWalls.gameObject), Tmp("NextWall2", nextWalls.gameObject) };
        // "Wood" matches the wall's WallTypeName below.
        nextWalls.passWall = new List<string> { "Wood" };

        // The world along z: coins, checkpoints, the body changer, the wall and the finish line.
        for (int i = 1; i <= 2; i++)
        {
            // Places coins at z 5 and 15, each worth 10. Their sum, 20, equals ScoreInLevel. Only
            // the first coin gets a Light.
            var coin = Make("Coin" + i, tag: "PickUp").At(0, 0.5f, 10 * i - 5);
            coin.AddComponent<Collider>();
            coin.AddComponent<CollectibleObjectsController>().Score = 10;
            if (i == 1) coin.AddComponent<Light>();
        }
        player.soundForPickUp = new AudioClip { name = "coin" };
        player.soundForCheckPoint = new AudioClip { name = "checkpoint" };
        player.CheckPoints = new List<GameObject>();
        for (int i = 1; i <= 2; i++)
        {
            // Places checkpoints at z 10 and 20. Each has a SaveCheckPoint child, is added to
            // CheckPoints in track order, and starts inactive.
            var checkPoint = Make("CheckPoint" + i, tag: "CheckPoint").At(0, 0.5f, 10 * i);
            checkPoint.AddComponent<Collider>();
            Make("SavePoint" + i, checkPoint, tag: "SaveCheckPoint");
            checkPoint.SetActive(false);
            player.CheckPoints.Add(checkPoint);
        }
        // Sits between the second checkpoint and the wall, and carries the stone material name.
        var bodyChanger = Make("BodyChanger", tag: "ChangeBody").At(0, 0.5f, 25);
        bodyChanger.AddComponent<Collider>();
        bodyChanger.AddComponent<Renderer>().material = new Material { name = "Ball_Stone" };

        // Prefabs: templates under an inactive holder, so Find never sees them.
        var prefabs = Make("Prefabs", active: false);
        // Each template is a body with three pieces, created under the inactive Prefabs holder.
        GameObject Broken(string name)
        {
            var body = Make(name, prefabs);
            for (int i = 1; i <= 3; i++) Make("Piece" + i, body);
            return body;
        }
        // Completes the track along z: coin at 5, checkpoint at 10, coin at 15, checkpoint at 20,
        // body changer at 25, wall at 30 and finish line at 40.
        var wall = Make("Wall").At(0, 0.5f, 30);
        wall.AddComponent<Collider>();
        var spawnNewWall = wall.AddComponent<SpawnNewWall>();
        spawnNewWall.WallTypeName = "Wood";
        spawnNewWall.prefabToSpawn = Broken("BrokenWall");
        spawnNewWall.prefabToDisapier = Make("WallMesh", wall);
        // Holds one destroyed template per ball material, wood and stone.
        spawnNewWall.prefabPlayerDesc = new List<GameObject> { Broken("Destroyed_Wood"), Broken("Destroyed_Stone") };
        spawnNewWall.passWall = nextWalls.gameObject;
        spawnNewWall.soundToExecuteOnDestroy = new AudioClip { name = "wall" };
        Make("FinishLine", tag: "FinishLine").At(0, 0.5f, 40).AddComponent<Collider>();

        // Host's "fall" command uses this value, placing the ball at y = -11.
        player.DeadZone = -10;
        player.ScoreInLevel = 20;
        player.SecondsCanPassLevel = 60;
        player.typeOfLevel = nameParts[0];
        player.numberOfLevel = int.Parse(nameParts[1]);

        // Compares the raw number text, so only Tytorial_1 and Tytorial_2 get the extra tips.
        if (nameParts[0] == TypesOfLevels.Tytorial && nameParts[1] == "1")
            TutorialOne(panel, options.gameObject);
        if (nameParts[0] == TypesOfLevels.Tytorial && nameParts[1] == "2")
            TutorialTwo(panel, options.gameObject);
    }

    static void TutorialOne(GameObject panel, GameObject options)
    {
        var navigate = Label("NavigateBallTip", panel, "Hold Left or Right to turn the camera: the ball rolls where it faces.").gameObject;
        var coinTip = Label("CoinTip", panel, "Coins add to your score.", false).gameObject;
        var checkPointTip = Label("CheckPointTip", panel, "A checkpoint is where you come back after a fall.", false).gameObject;
        var livesTip = Label("LivesTip", panel, "You have three lives.", false).gameObject;
        // The first trigger has no At call and stays at the origin, where the ball starts. The
        // coin tip trigger is at z 3 and the checkpoint tip trigger at z 8.
        var triggers = new[] { Make("TytorialTriggers"), Make("TriggerCoinInfo").At(0, 0.5f, 3), Make("TriggerCheckPoint").At(0, 0.5f, 8) };
        TytorialLevel_1 first = null;
        foreach (var trigger in triggers)
        {
            trigger.AddComponent<Collider>();
            var tips = trigger.AddComponent<TytorialLevel_1>();
            // Keeps the first trigger's component. The close button below calls CloseToolTip on
            // that instance only, while every trigger receives the same button.
            first = first ?? tips;
            tips.CoinInfo = coinTip;
            tips.CheckPointInfo = checkPointTip;
            tips.InfoLivesToolTip = livesTip;
            tips.NavigateBallToolTip = navigate;
            tips.CoinInfoAndTrigger = triggers[1];
            tips.CheckPointTrigger = triggers[2];
            tips.OptionPanel = options;
        }
        var close = Click("TipClose", panel, first.CloseToolTip).gameObject;
        foreach (var trigger in triggers) trigger.GetComponent<TytorialLevel_1>().Button = close;
    }

    static void TutorialTwo(GameObject panel, GameObject options)
    {
        // At z 20, the same spot as the second checkpoint.
        var trigger = Make("ChooseBallTrigger").At(0, 0.5f, 20);
        trigger.AddComponent<Collider>();
        var tips = trigger.AddComponent<TytorialChooseBall>();
        tips.InfoToolTipAllLevels = Label("AllLevelsTip", panel, "Every level has walls of some types.", false).gameObject;
        tips.PointingNextWallInfo = Label("NextWallTip", panel, "Up here: the walls ahead.", false).gameObject;
        tips.InfoButtonOfWalls = Label("WallButtonTip", panel, "This button tells which ball breaks which wall.", false).gameObject;
        tips.ChooseBallTooltip = Label("ChooseBallTip", panel, "Roll over a body changer to choose your ball.", false).gameObject;
        // Starts inactive like the tips, so Host cannot click it until TytorialChooseBall
        // activates it.
        tips.FullScreenButton = Click("FullScreenButton", panel, tips.CloseChooseBallTooltip, false).gameObject;
        tips.OptionPanel = options;
    }
}
