// The start: does the engine's part. Builds the scenes, loads DOWN_LOAD, then runs frames and
// takes typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NAudio.Wave;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string PrefsFile = "playerprefs.txt";

    public static void Main(string[] args)
    {
        Scenes.Register(args.Take(4).Select(ReadWav).ToArray());
        PlayerPrefs.Load(PrefsFile);
        SceneManager.LoadScene("DOWN_LOAD");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string answer = Run(line);
            if (answer.Length > 0) Console.WriteLine(answer);
        }
        PlayerPrefs.Save(PrefsFile);
    }

    static AudioClip ReadWav(string path)
    {
        using var reader = new WaveFileReader(path);
        ISampleProvider source = reader.ToSampleProvider();
        var samples = new List<float>();
        var buffer = new float[65536];
        for (int n; (n = source.Read(buffer)) > 0;) samples.AddRange(buffer.Take(n));
        int channels = source.WaveFormat.Channels;
        AudioClip clip = AudioClip.Create(Path.GetFileNameWithoutExtension(path), samples.Count / channels, channels, source.WaveFormat.SampleRate, false);
        clip.SetData(samples.ToArray(), 0);
        return clip;
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        try
        {
            switch (w[0])
            {
                case "run":
                    for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--) SceneManager.Frame(1f / 60);
                    return "";
                case "press":
                    GameObject target = Find(w[1]);
                    if (!target.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod(w[2]) != null)) return "no method " + w[2] + " on " + w[1];
                    target.SendMessage(w[2]);
                    return "";
                case "slide":
                    GameObject bar = Find(w[1]);
                    if (bar.GetComponent<Scrollbar>() is Scrollbar scrollbar) scrollbar.value = Number(w[2]);
                    else if (bar.GetComponent<Slider>() is Slider slider) slider.value = Number(w[2]);
                    else return "no scrollbar or slider on " + w[1];
                    return "";
                case "contact":
                    GameObject a = FindOrTagged(w[1]), b = FindOrTagged(w[2]);
                    Contact(a, b);
                    Contact(b, a);
                    return "";
                case "touch":
                    var at = new Vector2(Number(w[1]), Number(w[2]));
                    Input.touches = new[] { new Touch { position = at } };
                    foreach (IPointerDownHandler h in SceneManager.liveObjects.SelectMany(o => o.GetComponents<IPointerDownHandler>()).ToList())
                        h.OnPointerDown(new PointerEventData { position = at, pressPosition = at });
                    return "";
                case "release":
                    Input.touches = new Touch[0];
                    return "";
                case "drag":
                    GameObject dragged = Find(w[1]);
                    var from = new PointerEventData { position = dragged.transform.position, pressPosition = dragged.transform.position };
                    var to = new PointerEventData { position = new Vector2(Number(w[2]), Number(w[3])), pressPosition = from.position };
                    foreach (IBeginDragHandler h in dragged.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(from);
                    foreach (IDragHandler h in dragged.GetComponents<IDragHandler>()) h.OnDrag(to);
                    foreach (IEndDragHandler h in dragged.GetComponents<IEndDragHandler>()) h.OnEndDrag(to);
                    return "";
                case "network":
                    Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                    return "";
                case "load":
                    if (!SceneManager.builders.ContainsKey(w[1])) return "no scene " + w[1];
                    SceneManager.LoadScene(w[1]);
                    return "";
                case "show":
                    return string.Join("\n", SceneManager.liveObjects.Select(Describe)
                        .Append("scene " + SceneManager.current + ", prefs " + string.Join(" ", PlayerPrefs.all.Select(kv => kv.Key + "=" + kv.Value))));
                default:
                    return "unknown command " + w[0];
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is KeyNotFoundException)
        {
            return e is KeyNotFoundException ? e.Message : "missing or wrong value in: " + line;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new KeyNotFoundException("no live object " + name);

    static GameObject FindOrTagged(string nameOrTag) =>
        GameObject.Find(nameOrTag) ?? GameObject.FindWithTag(nameOrTag) ?? throw new KeyNotFoundException("no live object named or tagged " + nameOrTag);

    /// <summary>A physics contact as the engine reports it to one side.</summary>
    static void Contact(GameObject self, GameObject other)
    {
        if (self == null) return;
        self.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
        self.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other }, SendMessageOptions.DontRequireReceiver);
    }

    static string Describe(GameObject o)
    {
        var parts = new List<string> { o.name + " " + o.transform.position };
        if (o.GetComponent<Text>() is Text text) parts.Add("\"" + text.text + "\"");
        if (o.GetComponent<Slider>() is Slider slider) parts.Add("value " + slider.value.ToString("0.###"));
        if (o.GetComponent<Scrollbar>() is Scrollbar bar) parts.Add("value " + bar.value.ToString("0.###"));
        if (o.GetComponent<AudioSource>() is AudioSource audio)
            parts.Add($"audio {audio.time:0.00}/{audio.clip.length:0.00} s volume {audio.volume:0.##} pitch {audio.pitch:0.##}");
        if (o.GetComponent<Image>() is Image image) parts.Add("colour " + image.color);
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) parts.Add("colour " + sprite.color);
        if (o.GetComponent<Renderer>() is Renderer renderer && !(renderer is SpriteRenderer)) parts.Add("texture offset " + renderer.material.mainTextureOffset);
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) parts.Add($"velocity {body.velocity} gravity {body.gravityScale}");
        if (o.GetComponent<BoxCollider2D>() is BoxCollider2D box) parts.Add("collider " + box.size);
        return string.Join(", ", parts);
    }
}
