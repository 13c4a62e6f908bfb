// The example: plays the engine's host part on the stand-in. It starts at level 0, runs the frames,
// takes one command a line from standard input and prints what the screen would show after each.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "frog-game");
        Directory.CreateDirectory(folder);
        Game.Boot(Path.Combine(folder, "PlayerPrefs.txt"));
        UnityEngine.Random.InitState(Environment.TickCount);
        Console.WriteLine(Game.Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string error = Game.Run(line);
            if (error != null) Console.WriteLine(error);
            Console.WriteLine(Game.Screen());
        }
    }
}

public static class Game
{
    /// <summary>Starts afresh at level 0 and runs its first frame; PlayerPrefs go to prefsFile, or stay in memory.</summary>
    public static void Boot(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Engine.levelBuilder = Scenes.Build;
        Engine.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>Runs one command; returns a line that reports an unknown one, else null.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string argument = words.Length == 2 ? words[1] : null;
        switch (words[0])
        {
            case "hold" when float.TryParse(argument, out float seconds):
                Frames(true, seconds);
                Engine.Frame();
                return null;
            case "wait" when float.TryParse(argument, out float seconds):
                Frames(false, seconds);
                return null;
            case "key" when Enum.TryParse(argument, out KeyCode key) && key != KeyCode.None:
                Engine.Frame(false, key);
                return null;
            case "click" when argument != null && Scenes.buttons.TryGetValue(argument, out var button):
                if (!button.image.enabled) return argument + " is not shown";
                button.click();
                return null;
            case "click":
                return "unknown button: " + argument;
        }
        return "unknown command: " + line;
    }

    /// <summary>Frames for the seconds given, at least one, with the mouse button held or not.</summary>
    static void Frames(bool mouse, float seconds)
    {
        double time = 0;
        do
        {
            Engine.Frame(mouse);
            time += Time.deltaTime;
        }
        while (time < seconds - 1e-4 && !Engine.quit);
    }

    /// <summary>A line an item: the level; each active object with a sprite, image or text; the ads;
    /// the volume and the frame rate.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder($"level {Engine.level}\n");
        foreach (GameObject obj in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var sprite = obj.GetComponent<SpriteRenderer>();
            var image = obj.GetComponent<Image>();
            var text = obj.GetComponent<Text>();
            string shown = sprite != null ? sprite.sprite?.name
                : image != null ? $"{image.sprite?.name} alpha {image.color.a:0.00}{(image.enabled ? "" : " disabled")}"
                : text != null ? $"\"{text.text}\"{(text.enabled ? "" : " disabled")}"
                : null;
            if (shown == null) continue;
            if (obj.transform.localScale.x != 1) shown += $" scale {obj.transform.localScale.x:0.00}";
            string played = obj.GetComponent<Animation>()?.lastPlayed;
            if (played != null) shown += " played " + played;
            Vector3 position = obj.transform.position;
            screen.AppendLine($"{obj.name} ({position.x:0.00}, {position.y:0.00}) {shown}");
        }
        var ads = Engine.Objects.Select(o => o.GetComponent<AdMobPlugin>()).FirstOrDefault(a => a != null);
        if (ads != null)
        {
            screen.AppendLine($"banner {(ads.bannerShown ? "shown" : "hidden")}, interstitials shown {ads.interstitialsShown}");
        }
        return screen.Append($"volume {AudioListener.volume}, fps {Application.targetFrameRate}").ToString();
    }
}
