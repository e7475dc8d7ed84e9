/*
 * Runs the game without a window and describes it as text. Start clears the engine and the static
 * DataSave and GameControl fields, registers the scenes, loads build index 0 and steps frames. Do
 * takes the first word of a line as the verb and the rest as its argument. It dispatches through
 * Command, steps 0.2 s of frames, and returns any message followed by Screen's snapshot. Screen
 * searches the live objects on every call, so it always shows what the last frames left behind.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: starts the game on the menu scene, takes a player's typed commands and
/// prints the screen after each.
/// </summary>
public static class Host
{
    /// <summary>A fresh start of the game, as when the app is opened.</summary>
    public static string Start()
    {
        Engine.Reset();
        // Static fields are not cleared by Engine.Reset, so they are cleared here; otherwise a
        // second Start would begin with the previous session's values.
        DataSave.allLevelsSaveData = null;
        GameControl.control = null;
        // Must come after Engine.Reset, which empties the build list, so that index 0 below is the
        // "Menu" scene.
        Scenes.Register();
        SceneManager.LoadScene(0);
        // At 1/60 s per frame, 0.2 s rounds to 12 frames, so Awake, Start and some Updates have
        // run before the first snapshot.
        Engine.Run(0.2f);
        return Screen();
    }

    /// <summary>Runs one command, then 0.2 s of frames, and gives back what it said and the screen.</summary>
    public static string Do(string line)
    {
        // The count of 2 keeps everything after the verb together. For example, "slide MusicSlider
        // 0.5" gives the verb "slide" and the argument "MusicSlider 0.5", which Command splits
        // again. A blank line gives no words, so no command runs, but frames are still stepped.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string said = null;
        try
        {
            // A verb with no argument gets "" as its name, which GameObject.Find will not match.
            said = words.Length == 0 ? null : Command(words[0], words.Length > 1 ? words[1].Trim() : "");
            Engine.Run(0.2f);
        }
        catch (Exception e)
        {
            // Catches exceptions from Command and from the frames stepped after it, such as a
            // FormatException from an unparsable "wait" value. If Command throws, the 0.2 s run is
            // skipped for this line.
            said = "Error: " + e.Message;
        }
        // Once Application.Quit has set HasQuit, the snapshot is replaced by "Quit.".
        return (said == null ? "" : said + "\n") + (Engine.HasQuit ? "Quit.\n" : Screen());
    }

    /// <summary>
    /// Returns null on success or a message for the player. Both lookups happen before the switch,
    /// so each verb reads the ball and the named object the same way.
    /// </summary>
    static string Command(string verb, string name)
    {
        var ball = GameObject.FindGameObjectWithTag("Player");
        var found = GameObject.Find(name);
        switch (verb)
        {
            case "click":
                var button = found?.GetComponent<Button>();
                if (button == null) return "No button " + name + " here.";
                if (!button.interactable) return name + " is locked.";
                button.onClick.Invoke();
                return null;
            case "down":
            case "up":
                // Turn buttons respond to press and release rather than click. Their actions are
                // looked up in Scenes.Presses, which only holds the Left and Right objects of the
                // current level.
                if (found == null || !Scenes.Presses.ContainsKey(found)) return "No turn button " + name + " here.";
                (verb == "down" ? Scenes.Presses[found].down : Scenes.Presses[found].up)();
                return null;
            case "toggle":
                var toggle = found?.GetComponent<Toggle>();
                if (toggle == null) return "No toggle " + name + " here.";
                // Changing isOn invokes the toggle's onValueChanged listeners, such as
                // OpitonMenu.MuteAll wired in Scenes.
                toggle.isOn = !toggle.isOn;
                return null;
            case "slide":
                // The argument is "name value". The value is parsed with the invariant culture, so
                // "0.5" reads the same under any locale. A missing value makes parts[1] throw,
                // which Do reports as an error.
                var parts = name.Split(' ');
                var slider = GameObject.Find(parts[0])?.GetComponent<Slider>();
                if (slider == null) return "No slider " + parts[0] + " here.";
                if (!slider.interactable) return parts[0] + " is locked.";
                slider.value = float.Parse(parts[1], CultureInfo.InvariantCulture);
                return null;
            case "enter":
            case "leave":
                var collider = found?.GetComponent<Collider>();
                if (ball == null || collider == null) return "No ball or no trigger " + name + " here.";
                var message = verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                // Contact is simulated on both sides: first the ball receives the trigger's
                // collider, then the trigger receives the ball's collider.
                ball.SendMessage(message, collider);
                found.SendMessage(message, ball.GetComponent<Collider>());
                return null;
            case "fall":
                if (ball == null) return "No ball here.";
                var position = ball.transform.position;
                // Keeps x and z and places the ball one unit below its DeadZone. With the level's
                // DeadZone of -10, the ball ends at y = -11, and PlayerControler reacts in the
                // following frames.
                ball.transform.position = new Vector3(position.x, ball.GetComponent<PlayerControler>().DeadZone - 1, position.z);
                return null;
            case "wait":
                // These frames come on top of the 0.2 s that Do runs afterwards, so "wait 1" steps
                // 60 frames and then 12 more.
                Engine.Run(float.Parse(name, CultureInfo.InvariantCulture));
                return null;
            case "quit":
                // Calls OnApplicationQuit on the behaviours and sets HasQuit, which stops
                // Engine.Run and ends Program's loop.
                Application.Quit();
                return null;
            default:
                return "Commands: click, down, up, toggle, slide, enter, leave, fall, wait, quit.";
        }
    }

    /// <summary>The active scene, every live text, the ball's position and the buttons that can be clicked.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        // Adds one line for each Text, TextMeshProUGUI, Toggle and Slider, in the order
        // FindObjectsOfType returns them.
        foreach (var component in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            if (component is Text text) screen.Append(text.name + ": " + text.text + "\n");
            if (component is TextMeshProUGUI tmp) screen.Append(tmp.name + ": " + tmp.text + "\n");
            if (component is Toggle toggle) screen.Append(toggle.name + ": " + (toggle.isOn ? "on" : "off") + "\n");
            if (component is Slider slider) screen.Append(slider.name + ": " + slider.value + "\n");
        }
        // A star counts as lit only with full red and full alpha. Scenes.Stars creates stars at
        // 0.5 grey, so only game code can light one. Stars under a "Stars" holder are grouped by
        // the holder's parent, such as a level button. Other stars are grouped by their direct
        // parent, such as FinishPanel. A group with no lit star prints nothing.
        var lit = UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.name.StartsWith("Star") && i.color.r >= 1 && i.color.a >= 1)
            .GroupBy(i => i.transform.parent.name == "Stars" ? i.transform.parent.parent.name : i.transform.parent.name);
        foreach (var stars in lit) screen.Append("Stars of " + stars.Key + ": " + stars.Count() + "\n");
        var hearts = UnityEngine.Object.FindObjectsOfType<RawImage>();
        // Counts hearts showing the "heartFill" texture. The line appears only when some RawImage
        // exists, which in these scenes means a level.
        if (hearts.Length > 0) screen.Append("Lives: " + hearts.Count(h => h.texture.name == "heartFill") + "\n");
        var ball = GameObject.FindGameObjectWithTag("Player");
        if (ball != null) screen.Append("Ball: " + ball.transform.position + "\n");
        // Locked level buttons are not interactable, so they do not appear in this list.
        var buttons = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.interactable).Select(b => b.name);
        return screen.Append("Buttons: " + string.Join(", ", buttons) + "\n").ToString();
    }
}
