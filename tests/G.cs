using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the host does: scenes from host/Scenes.cs, frames, clicks and touches.</summary>
static class G
{
    public static StringWriter Log;

    /// <summary>An empty world, no prefs, Play Games signed out, a fixed seed and a fresh log.</summary>
    public static void Reset()
    {
        PlayerLoop.Reset();
        PlayerPrefs.DeleteAll();
        PlayGamesService.Reset();
        UnityEngine.Random.InitState(7);
        Console.SetOut(Log = new StringWriter());
    }

    /// <summary>Reset, then the Loading scene built (DefaultValues has written its prefs).</summary>
    public static void Boot()
    {
        Reset();
        Scenes.Setup();
        Load(0);
    }

    /// <summary>Loads each scene in turn; a load happens at the end of the step, which then runs the scene's first frame.</summary>
    public static void Load(params int[] scenes)
    {
        foreach (int i in scenes)
        {
            SceneManager.LoadScene(i);
            PlayerLoop.Step();
        }
    }

    /// <summary>Game for a returning player, reached through the menu (which signs in to Play Games), after its first frame.</summary>
    public static Player Game()
    {
        PlayerPrefs.SetInt("newbie", 0);
        Load(1, 2);
        return Get<Player>();
    }

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) PlayerLoop.Step();
    }

    public static void Run(float seconds) => PlayerLoop.Run(seconds);

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    public static AudioSource Source(string sound) => Get<AudioManager>().sounds.First(s => s.name == sound).source;

    public static string Txt(string name) => Find(name).GetComponent<Text>().text;

    public static int Count(string name) => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);

    public static void Click(string name)
    {
        Button b = Find(name)?.GetComponent<Button>();
        Assert.True(b != null && b.enabled && b.interactable, "no active, interactable button " + name);
        b.onClick.Invoke();
    }

    public static GameObject Spawn(GameObject template, float x, float y, float angle = 0) =>
        Object.Instantiate(template, new Vector3(x, y, 0), Quaternion.Euler(0, 0, angle));

    /// <summary>Steps a just-spawned object through its Start and at most 5 s more until its centre shows inside the main camera's view; whether it does.</summary>
    public static bool FliesIntoView(Transform t)
    {
        Step();
        for (int i = 0; i < 250 && !OnScreen(t.position); i++) Step();
        return OnScreen(t.position);
    }

    static bool OnScreen(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
    }

    /// <summary>A finger down (or moved) on the screen point over a world position.</summary>
    public static void Touch(Vector3 world) => Input.SetTouch(Camera.main.WorldToScreenPoint(world));
}
