using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static and shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and drives them through its own commands.
/// </summary>
public static class Play
{
    // As the example starts: scene 0 first, whose AudioManager stays for the later scenes.
    static Play()
    {
        Scenes.Register();
        Load(0);
    }

    /// <summary>
    /// Clean preferences (then "key=value" pairs), normal time, scene loaded and its first frame run.
    /// </summary>
    public static void Load(int scene, string prefs = "tutorial=4")
    {
        PlayerPrefs.DeleteAll();
        foreach (string[] pair in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
        {
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        Application.isQuitting = false;
        Time.timeScale = 1;
        Application.LoadLevel(scene);
        PlayerLoop.Run(2 / 30f);
    }

    /// <summary>
    /// The play scene at a level, as a level button opens it.
    /// </summary>
    public static void Level(int level, string prefs = "tutorial=4")
    {
        GameStats.currentLevel = level;
        Load(3, prefs);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    public static string Output(params string[] commands)
    {
        return Output(() => Do(commands));
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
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

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static T Get<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }
}
