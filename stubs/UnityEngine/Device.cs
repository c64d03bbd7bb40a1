// Stand-in for the Unity engine's device and input side (Time, Screen, Event, Application,
// NetworkReachability, Camera, AudioSource, AudioClip, Animator): a plain stand-in that plays no
// sound and draws nothing, keeping only the state that the game's scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum EventType
    {
        MouseDown,
        MouseUp,
        MouseDrag
    }

    public class Event
    {
        public static Event current;
        public EventType type;
        /// <summary>In GUI pixels: y counts down from the top of the screen.</summary>
        public Vector2 mousePosition;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>The last address handed to OpenURL; nothing is opened.</summary>
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        /// <summary>The save folder: CARGAME_DATA where it is set, else the user's data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("CARGAME_DATA");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CarGame") : path;
            }
        }
    }

    /// <summary>A pinhole camera at its transform's position, looking along +z with a 60° view.</summary>
    public class Camera : Behaviour
    {
        public static Camera main;
        const float focal = 1.7320508f;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float scale = Screen.height / 2f * focal / d.z;
            return new Vector3(Screen.width / 2f + d.x * scale, Screen.height / 2f + d.y * scale, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = position.z / (Screen.height / 2f * focal);
            return transform.position + new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, position.z);
        }
    }

    public class AudioClip
    {
        public string name;
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays nothing; it counts the clip's time on real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        float played;
        bool playing;

        public bool isPlaying
        {
            get { return playing && clip != null && played < clip.length; }
        }

        /// <summary>Starts the clip again, or goes on where Pause left it.</summary>
        public void Play()
        {
            if (playing || clip == null || played >= clip.length)
                played = 0;
            playing = true;
        }

        public void Stop()
        {
            playing = false;
            played = 0;
        }

        public void Pause()
        {
            playing = false;
        }

        void Update()
        {
            if (playing)
                played += Time.unscaledDeltaTime;
        }

        public override string ToString()
        {
            return "AudioSource " + (clip == null ? "-" : clip.name) + (isPlaying ? " playing" : "") + " pitch " + pitch.ToString("0.##");
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public override string ToString()
        {
            return "Animator" + (enabled ? "" : " (off)") + " " + string.Join(" ", values);
        }
    }
}
