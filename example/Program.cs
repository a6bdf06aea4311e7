// The start. Unity would load a scene and call the scripts; here the host's part is done by hand:
// the main menu and level one are built, frames run, and typed words stand for the touch buttons.
// After each word one line tells the player's state and the scene.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Name of the scene last built, shown by Status.
    /// </summary>
    static string scene;
    /// <summary>
    /// Null whenever the menu is up. Act and Status test it to tell the menu's words from the
    /// level's.
    /// </summary>
    static LevelOne level;
    static Mainmenu menu;

    public static int Main()
    {
        Host.NewScene();
        if (!Build("MainMenu"))
            return 1;
        Console.WriteLine("words: play, left, right, stop, jump, use, code DIGITS, pause, resume, quit, wait SECONDS");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets words be split by several spaces, and a blank line gives no
            // words and runs no frame.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // An unknown word runs no frame and changes nothing.
            if (!Act(words[0], words.Length > 1 ? words[1] : ""))
            {
                Console.WriteLine($"unknown word: {line.Trim()}");
                continue;
            }
            // Act has already checked the number after wait, so this parse does not throw. "wait
            // 1" runs 50 frames of 0.02 seconds, and every other word runs one frame. False means
            // a completed load asked for a scene this start cannot build.
            if (!Frames(words[0] == "wait" ? float.Parse(words[1], CultureInfo.InvariantCulture) : Host.frameStep))
                return 0;
            Console.WriteLine($"> {line.Trim(),-10} | {Status()}");
            // The status line is printed before ending, so the result of the last word is still
            // shown.
            if (Host.quitAsked)
                return 0;
        }
        return 0;
    }

    static bool Act(string word, string argument)
    {
        // wait does nothing itself. It only needs a number that Main can turn into frames.
        if (word == "wait")
            return float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        if (level == null)
        {
            if (word == "play")
                menu.NewGame();
            else if (word == "quit")
                menu.QuitGame();
            else
                return false;
            return true;
        }
        switch (word)
        {
            case "left": level.player.Move(-1f); break;
            case "right": level.player.Move(1f); break;
            case "stop": level.player.Move(0f); break;
            case "jump": level.player.jump(); break;
            // The extra frame between the two calls leaves the control pressed for one whole
            // frame, and Main then runs one more frame after its release.
            case "use":
                level.controls.Interacting();
                Host.Frame();
                level.controls.NonInteracting();
                break;
            case "code":
                // Each character goes in alone, so "code 42" sends "4" then "2". With no argument
                // nothing is sent.
                foreach (char digit in argument)
                    level.password.AddDigit(digit.ToString());
                break;
            case "pause": level.pause.Pausing(); break;
            case "resume": level.pause.Resume(); break;
            case "quit": level.pause.Quit(); break;
            default: return false;
        }
        return true;
    }

    // Runs frames; a completed scene load builds the scene that it asked for.
    static bool Frames(float seconds)
    {
        // The half-step margin keeps float drift from adding a frame. For 0.06 seconds, t runs 0,
        // 0.02 and 0.04 and stops near 0.06, which is above 0.05, so a sum a hair under 0.06
        // cannot run a fourth frame.
        for (float t = 0f; t < seconds - Host.frameStep / 2f; t += Host.frameStep)
        {
            Host.Frame();
            // Host.scene is set only on the frame a load completes, after the host has emptied the
            // scene. Any frames left in this wait then run in the new scene.
            if (Host.scene != null && !Build(Host.scene))
                return false;
            // Cleared so that the finished load is built only once.
            Host.scene = null;
        }
        return true;
    }

    static bool Build(string name)
    {
        scene = name;
        // level starts null so that the menu, and a failed build, leave Act on the menu's words.
        level = null;
        if (name == "MainMenu")
            Scenes.MainMenu();
        else if (name == "Level1")
            level = Scenes.LevelOne();
        else
        {
            Console.WriteLine($"scene {name} asked for; this start builds only MainMenu and Level1");
            return false;
        }
        // No Mainmenu exists in level one, so there menu becomes null.
        menu = UnityEngine.Object.FindObjectOfType<Mainmenu>();
        return true;
    }

    static string Status()
    {
        if (level == null)
            return $"scene {scene}" + (Host.quitAsked ? ", quit asked" : "");
        Vector3 p = level.player.transform.position;
        return $"scene {scene} | player ({p.x:0.00}, {p.y:0.00}) | health {level.health.text} | lives {level.lives.text} | score {level.score.text} | key {(level.exit.gotKey ? "held" : "no")}";
    }
}
