// Stand-in for Unity's PlayerPrefs: typed keys held in memory, saved to PlayerPrefs.txt in the
// working directory and read back from it on first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3) continue;
                            if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            else values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Unlike Unity, which also writes preferences to disk when the application quits, nothing
        /// reaches PlayerPrefs.txt here unless Save is called.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                string type = pair.Value is int ? "int" : "float";
                lines.Add(pair.Key + "\t" + type + "\t" + ((System.IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FileName, lines);
        }
    }
}
