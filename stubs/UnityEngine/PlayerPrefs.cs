// Stand-in for the Unity engine's PlayerPrefs: the values are kept in one file, PlayerPrefs.txt,
// in Application.persistentDataPath, read on first use (and again when that folder changes) and
// written on Save.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, int> Values()
        {
            if (loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] pair = line.Split('\t');
                        values[pair[0]] = int.Parse(pair[1]);
                    }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
        }

        /// <summary>
        /// Values reach the file only when Save is called here, while Unity also writes PlayerPrefs
        /// to disk by itself when the application quits.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values())
                lines.Add(pair.Key + "\t" + pair.Value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
