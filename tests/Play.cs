using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the start does: its scene builders, its commands and the frames.
public static class Play
{
    static Play()
    {
        Environment.SetEnvironmentVariable("GOAT_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "goat-tests-" + Environment.ProcessId + ".txt"));
        Scenes.Register();
    }

    // A new start of the program on the saved values that prefs sets.
    public static string Start(int seed = 1, Action prefs = null)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        prefs?.Invoke();
        UnityEngine.Random.InitState(seed);
        return Restart();
    }

    // A new start of the program on what was saved.
    public static string Restart()
    {
        Engine.Reset();
        return Output(() => Application.LoadLevel("AlternativeScene"));
    }

    public static string Run(params string[] commands)
    {
        return Output(() => Array.ForEach(commands, Program.Run));
    }

    public static string Begin(int seed = 1)
    {
        return Start(seed) + Run("click StartGame", "click QuitTutorialPanel");
    }

    private static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static PlayerController Goat
    {
        get { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>(); }
    }

    public static Vector3 Position
    {
        get { return Goat.transform.position; }
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static float Alpha(string name)
    {
        return Get<CanvasGroup>(name).alpha;
    }

    public static object Parameter(string name, string parameter)
    {
        Get<Animator>(name).parameters.TryGetValue(parameter, out object value);
        return value;
    }

    // Waits until the goat stands at a corner, or has fallen.
    public static string WaitStop()
    {
        string output = Run("wait 2");
        for (int i = 0; i < 600 && !(Goat.Stop && Position.y < 0) && Position.y > -8; i++)
            output += Run("wait 1");
        return output;
    }

    // Charges a jump that lands on the middle of the next stretch's first block, as a player would.
    public static string JumpGap()
    {
        bool alongX = Goat.Direction == 0;
        float along = alongX ? Position.x : Position.z;
        float distance = GameObject.FindGameObjectsWithTag("Decoration")
            .Where(d => d.GetComponent<WallModel>() != null && Math.Abs(alongX ? d.transform.position.z - Position.z : d.transform.position.x - Position.x) < 0.01f)
            .Select(d => (alongX ? d.transform.position.x : d.transform.position.z) - along).Where(d => d > 1).Min();
        int impulses = (int)Math.Round((distance + 0.06f) / 0.1835f);
        return Run("hold " + (int)Math.Ceiling(impulses * 8 / 5f)) + WaitStop();
    }

    public static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
