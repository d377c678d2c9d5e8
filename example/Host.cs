// The start: does the host's part of the engine. It loads scene 0, then reads commands, one a line,
// from standard input and shows what the engine would.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static void Main()
    {
        // Must come before the first LoadScene, since it fills the build list that "load" picks
        // from.
        Scenes.register();
        SceneManager.LoadScene(0);
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            command(line);
        }
    }

    /// <summary>
    /// Called as each scene is built.
    /// </summary>
    public static void loaded(int index)
    {
        Console.WriteLine("scene " + index + run());
    }

    public static void command(string line)
    {
        // The appended empty word does two things. A blank line still has a words[0], and a
        // one-word command has a words[1]. So "seed" alone fails on parsing "" rather than on
        // indexing, while "mouse 4" still runs past the end and is caught below.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
        try
        {
            switch (words[0])
            {
                case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); break;
                case "load": SceneManager.LoadScene(int.Parse(words[1])); break;
                case "click": click(words[1]); break;
                case "level": level(int.Parse(words[1])); break;
                case "mouse": Input.mousePosition = new Vector3(number(words[1]), number(words[2]), 0); break;
                case "down": Input.mouseHeld = true; break;
                case "up": Input.mouseHeld = false; break;
                case "axis": Input.horizontal = number(words[1]); break;
                case "jump": Input.jump = true; break;
                case "run": Engine.Run(number(words[1])); break;
                case "look": look(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// Invariant culture, so "0.02" parses the same under any locale.
    /// </summary>
    static float number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void click(string button)
    {
        MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        // With no menu in the scene every button falls to the default case, so menu is never used
        // while null.
        switch (menu == null ? "" : button)
        {
            case "start": menu.WrapperStartGame(); break;
            case "full": menu.WrapperFullRun(); break;
            case "options": menu.WrapperOptions(); break;
            case "menu": menu.WrapperBackToMenu(); break;
            default: Console.WriteLine("no " + button + " button in this scene"); break;
        }
    }

    static void level(int index)
    {
        Level level = UnityEngine.Object.FindObjectsOfType<Level>().FirstOrDefault(l => l.levelIndex == index);
        if (level == null)
        {
            Console.WriteLine("no level " + index + " in this scene");
            return;
        }
        level.startLevel();
    }

    static string run() => GameMaster.currGame == null ? "" : ", score " + GameMaster.currGame.score + ", lives " + GameMaster.currGame.lives;

    static void look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + run());
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            Console.WriteLine("  " + t.gameObject.name + " at " + t.position + (t.GetComponent<SpriteRenderer>() is SpriteRenderer r ? " showing " + r.sprite.name : ""));
        }
        // Counts cover plays since the previous look and are reset after printing. Destroyed
        // sources are then dropped, so the list does not keep sounds of scenes already gone.
        Console.WriteLine("  sounds:" + string.Concat(Scenes.sounds.Where(s => s.plays > 0).Select(s => " " + s.gameObject.name + " x" + s.plays)));
        Scenes.sounds.ForEach(s => s.plays = 0);
        Scenes.sounds.RemoveAll(s => !s);
    }
}
