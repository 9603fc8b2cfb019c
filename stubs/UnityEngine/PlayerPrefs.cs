// Stand-in for Unity's PlayerPrefs: kept for the run, and in Engine.prefsFile when the host names one.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            // A numeric value stored with SetString is read back as an int here, while Unity keeps
            // int and string entries apart and returns the default.
            return values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            // Each write goes to the file at once in this stub, while Unity keeps changes in
            // memory until Save or a normal quit.
            Save();
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void Save()
        {
            if (Engine.prefsFile == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(Engine.prefsFile, lines);
        }

        internal static void Load()
        {
            values.Clear();
            if (Engine.prefsFile == null || !File.Exists(Engine.prefsFile))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(Engine.prefsFile))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
        }
    }
}
