// Stand-in for the engine's stored settings: a plain text file, one "key=value" a line, that a person can write
// by hand. The host names the file, so a second start finds what the first one saved.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string path;

        public static string file
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                    {
                        values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                    }
                }
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
        }

        public static string GetString(string key)
        {
            return values.ContainsKey(key) ? values[key] : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (path != null)
            {
                File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
            }
        }
    }
}
