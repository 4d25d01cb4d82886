/*
 * Turns each line of standard input into one engine action. Main registers the scene builder
 * before loading scene 0, runs one PlayerLoop step, then hands each trimmed, space-split line to
 * Run until input ends or the quit flag is set. Run looks up the object named by the second word
 * and picks the command by its name and word count. Any exception a command throws is printed as
 * its type and message, and the next line is still read.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scenes, loads scene 0 and runs the loop on the commands read
/// from standard input, one a line. Saves PlayerPrefs at the end of input or on quit.
/// </summary>
public static class Program
{
    static bool quit;

    public static int Main()
    {
        Scenes.Setup();
        // Quitting only sets the flag, so the loop stops before reading another line and
        // PlayerPrefs are still saved.
        Application.quitting += () => quit = true;
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries lets several spaces separate words, so a blank line gives an
                // empty array, which Run ignores.
                Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        PlayerPrefs.Save();
        return 0;
    }

    static void Run(string[] cmd)
    {
        if (cmd.Length == 0) return;
        string arg = cmd.Length > 1 ? cmd[1] : "";
        GameObject go = cmd.Length > 1 ? GameObject.Find(arg) : null;
        // The key is the command plus its word count, so "touch 3 4" gives "touch/3"; a known
        // command with the wrong number of words reaches "not a command".
        switch (cmd[0] + "/" + cmd.Length)
        {
            case "wait/2":
                PlayerLoop.Run(Number(arg));
                return;
            case "click/2":
                Button button = go != null ? go.GetComponent<Button>() : null;
                if (button == null || !button.enabled || !button.interactable) Console.WriteLine("no active, interactable button " + arg);
                else button.onClick.Invoke();
                return;
            case "hold/2":
            case "release/2":
                if (go == null) Console.WriteLine("no active object " + arg);
                else go.SendMessage(cmd[0] == "hold" ? "OnPointerDown" : "OnPointerUp");
                return;
            case "key/2":
            case "unkey/2":
                // A key name that is not a KeyCode member makes Enum.Parse throw, and Main prints
                // the error.
                Input.SetKey(Enum.Parse<KeyCode>(arg), cmd[0] == "key");
                return;
            case "touch/3":
                Input.SetTouch(new Vector2(Number(cmd[1]), Number(cmd[2])));
                return;
            case "untouch/1":
                Input.ReleaseTouch();
                return;
            case "slide/3":
                go.GetComponent<Slider>().value = Number(cmd[2]);
                return;
            case "toggle/3":
                go.GetComponent<Toggle>().isOn = cmd[2] == "on";
                return;
            case "show/1":
                Console.WriteLine(SceneManager.GetActiveScene().name);
                foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
                {
                    Console.WriteLine(text.name + ": " + text.text);
                }
                return;
        }
        Console.WriteLine("not a command: " + string.Join(" ", cmd));
    }

    static float Number(string s)
    {
        // With the invariant culture the dot is always the decimal mark, whatever the machine's
        // locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
