// Stand-in for NGUI's HUDText: each text added stays on show for its stay time plus a second of
// fading, counted on real time, and ToString lists what is on show.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    class Entry
    {
        public string text;
        public Color color;
        public float left;
    }

    List<Entry> entries = new List<Entry>();

    public void Add(object obj, Color c, float stayDuration)
    {
        entries.Add(new Entry { text = obj.ToString(), color = c, left = stayDuration + 1f });
    }

    void Update()
    {
        foreach (Entry entry in entries)
            entry.left -= Time.unscaledDeltaTime;
        entries.RemoveAll(entry => entry.left <= 0);
    }

    public override string ToString()
    {
        return "HUDText" + string.Concat(entries.ConvertAll(entry => " \"" + entry.text + "\" " + entry.color));
    }
}
