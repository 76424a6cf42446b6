using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as the start does, with fresh settings, and types its commands.</summary>
static class Game
{
    /// <summary>One bin of a 2048-sample window at 44.1 kHz: MUSIC reads bin 1, MUSIC_GM bin 10.</summary>
    const double Bin = 44100.0 / 2048;

    public static void Start(string scene, params AudioClip[] tracks)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        Application.internetReachability = NetworkReachability.NotReachable;
        MUSIC_GM.SELECT_MUSIC_COUNT = 0;
        Scenes.Register(tracks);
        SceneManager.LoadScene(scene);
    }

    /// <summary>Tones in bins 1 and 10 whose amplitude follows loudness(seconds).</summary>
    public static AudioClip Tone(float seconds, Func<double, double> loudness)
    {
        int n = (int)(seconds * 44100);
        AudioClip clip = AudioClip.Create("tone", n, 1, 44100, false);
        clip.SetData(Enumerable.Range(0, n).Select(i => (float)(loudness(i / 44100.0) * (Math.Sin(2 * Math.PI * Bin * i / 44100) + Math.Sin(2 * Math.PI * 10 * Bin * i / 44100)))).ToArray(), 0);
        return clip;
    }

    /// <summary>Loudness that falls from its peak to silence every 1.3 s, through every band of MUSIC and MUSIC_GM.</summary>
    public static AudioClip Song(float seconds) => Tone(seconds, t => 0.15 * (1 - t / 1.3 % 1));

    public static void Type(params string[] lines)
    {
        foreach (string line in lines) Assert.Equal("", Program.Run(line));
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static GameObject[] Named(string name) => SceneManager.liveObjects.Where(o => o.name == name).ToArray();
}
