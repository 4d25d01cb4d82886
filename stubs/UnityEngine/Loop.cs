// Stand-in for the engine's player loop (UnityEngine.PlayerLoop is the stand-in's own, driven by
// the host and the tests) and the host-facing statics Time, Screen, Application and Debug.
using System;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        public static void Step()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int i = 0; i < World.components.Count; i++)
            {
                Component c = World.components[i];
                if (!c.started && World.Runs(c))
                {
                    c.started = true;
                    World.Call(c, "Start");
                }
            }
            Input.Dispatch();
            if (Time.timeScale != 0f)
            {
                // FixedUpdate and the physics step run exactly once per frame with the scaled
                // frame time, where Unity runs them on a fixed clock, zero or more times a frame.
                Send("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            // No LateUpdate is sent after Update, unlike Unity.
            Send("Update");
            foreach (World.Repeat r in World.invokes.ToArray())
            {
                if (r.target.Alive && Time.time >= r.next)
                {
                    r.next += r.rate;
                    World.Call(r.target, r.method);
                }
            }
            World.FlushDestroyed();
            // A scene loaded now runs its first frame before input can reach it.
            if (SceneManagement.SceneManager.LoadPending()) Step();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Reset()
        {
            World.Clear(true);
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.Clear();
            SceneManagement.SceneManager.Clear();
        }

        static void Send(string message)
        {
            foreach (Component c in World.components.ToArray())
            {
                if (c.started && World.Runs(c)) World.Call(c, message);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = PlayerLoop.FrameTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string version = "";
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting; Unity's player then also exits.
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }
}
