using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example at the menu with a new seed, and types its commands.
/// </summary>
static class Play
{
    public static void start(int seed = 1)
    {
        GameMaster.isFullRun = false;
        GameMaster.currFullRun = 3;
        GameMaster.currGame = null;
        Scenes.register();
        Scenes.sounds.Clear();
        type("seed " + seed, "up", "axis 0", "mouse 0 0", "load 0", "run 0.02");
    }

    public static void type(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.command(command);
        }
    }

    public static int scene => SceneManager.GetActiveScene().buildIndex;

    public static GameObject[] named(string name) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == name).ToArray();

    public static string sprite(GameObject thing) => thing.GetComponent<SpriteRenderer>().sprite.name;

    /// <summary>
    /// Presses the left button on the thing, drags it to the point and lets go.
    /// </summary>
    public static void drag(GameObject thing, Vector3 to)
    {
        Vector3 from = thing.transform.position;
        type(mouse(from), "down", "run 0.02", mouse(to), "run 0.02", "up", "run 0.02");
    }

    static string mouse(Vector3 at) => System.FormattableString.Invariant($"mouse {at.x} {at.y}");

    public static int plays(string sound) => Scenes.sounds.Where(s => s.gameObject.name == sound).Sum(s => s.plays);
}
