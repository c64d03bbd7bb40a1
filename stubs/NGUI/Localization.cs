// Stand-in for NGUI's Localization: Get reads Localization.csv, which ships with the game beside
// its assemblies; its first row names the languages, each further row is a key and its texts.
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
    public static string language = "English";
    static string[] languages;
    static Dictionary<string, string[]> texts;

    public static string Get(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string[]>();
            string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv"));
            languages = lines[0].Split(',');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                texts[cells[0]] = cells;
            }
        }
        string[] row;
        int column = Array.IndexOf(languages, language);
        return texts.TryGetValue(key, out row) && column > 0 ? row[column] : key;
    }
}
