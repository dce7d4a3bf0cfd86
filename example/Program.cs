using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads scene 0, then reads one command a line and prints the screen's text after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // The load of scene 0, then its first frame.
        Application.LoadLevel(0);
        PlayerLoop.Run(2 / 30f);
        PrintScreen();

        string line;
        while (!Application.isQuitting && (line = System.Console.ReadLine()) != null)
        {
            Execute(line);
            PrintScreen();
        }
        // Closing the game writes the preferences, as Unity does on quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// wait SECONDS, click OBJECT, send OBJECT METHOD [NUMBER], drag OBJECT DX DY, key Escape.
    /// Each command but wait is taken in by one frame.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            PlayerLoop.Run(Number(words[1]));
            return;
        }
        if (words[0] == "key")
        {
            Input.Release((KeyCode)System.Enum.Parse(typeof(KeyCode), words[1]));
        }
        else
        {
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
            {
                System.Console.WriteLine("No active object named " + words[1]);
                return;
            }
            if (words[0] == "click")
            {
                Button button = target.GetComponent<Button>();
                if (button != null && button.interactable)
                {
                    button.onClick.Invoke();
                }
            }
            else if (words[0] == "send")
            {
                target.SendMessage(words[2], words.Length > 3 ? (object)Number(words[3]) : null);
            }
            else if (words[0] == "drag")
            {
                target.SendMessage("OnDrag", new PointerEventData { delta = new Vector2(Number(words[2]), Number(words[3])) });
            }
        }
        PlayerLoop.Frame();
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static void PrintScreen()
    {
        System.Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            System.Console.WriteLine("  " + text.name + ": " + text.text);
        }
    }
}
