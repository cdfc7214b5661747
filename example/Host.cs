// The host: starts the game and plays typed commands as touches, contacts, app pauses and time.
using System;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Boots first, then runs one command per input line in order until input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>
    /// Guards scene registration so Start can be called again without registering the names twice.
    /// Engine.Boot still runs on every call.
    /// </summary>
    static bool registered;

    public static void Start()
    {
        if (!registered)
        {
            registered = true;
            // Pairs each scene name with the Scenes builder that lays out its objects.
            SceneManager.Register("Title", Scenes.Title);
            SceneManager.Register("Loading", Scenes.Loading);
            SceneManager.Register("MainStage", Scenes.MainStage);
            SceneManager.Register("CharacterSelect", Scenes.CharacterSelect);
            SceneManager.Register("Roulette", Scenes.Roulette);
            SceneManager.Register("States", Scenes.States);
        }
        // Hands Boot the assembly that defines SaveManagement.SaveManager.
        Engine.Boot(typeof(SaveManagement.SaveManager).Assembly);
    }

    public static GameObject Find(string name) => Engine.Find(name);

    /// <summary>
    /// The first word is the command, the second names the target object, and the optional third
    /// names the other object. Without a third word, the other object is the one named "Player", so
    /// "hit Item" collides Item with Player.
    /// </summary>
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var target = words.Length > 1 ? Find(words[1]) : null;
        var other = words.Length > 2 ? Find(words[2]) : Find("Player");
        switch (words[0])
        {
            case "scene":
                // A number loads by index and anything else by name, so "scene 2" and "scene
                // MainStage" both work. With no argument, words[1] throws.
                if (int.TryParse(words[1], out var index)) SceneManager.LoadScene(index);
                else SceneManager.LoadScene(words[1]);
                // Steps once so the new scene's objects get a frame before the active scene name
                // is printed.
                Engine.Step();
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                return;
            case "wait":
                // Parses with the invariant culture, so "0.5" reads the same on every machine
                // locale. A non-number throws FormatException.
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return;
            case "pause":
            case "resume":
                // "pause" passes true and "resume" passes false; either one is followed by a
                // single Step.
                Engine.ApplicationPause(words[0] == "pause");
                Engine.Step();
                return;
            case "prefs":
                Console.Write(File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path) : "nothing saved in " + PlayerPrefs.path + "\n");
                return;
        }
        // tap and show need only a target; hit, touch and leave also need the other object. A
        // command whose needed object is missing prints which name was not found.
        if (target == null || (words[0] != "tap" && words[0] != "show" && other == null))
        {
            Console.WriteLine(words.Length > 1 ? "no object " + (target == null ? words[1] : words[2]) : "usage: see README");
            return;
        }
        switch (words[0])
        {
            case "tap":
                // Engine.Tap returns false when the object has nothing that reacts to a tap.
                if (!Engine.Tap(target)) Console.WriteLine(target.name + " takes no tap");
                break;
            case "hit": Engine.Collide(target, other); break;
            case "touch": Engine.Trigger(target, other, true); break;
            case "leave": Engine.Trigger(target, other, false); break;
            // show and unknown commands return before the Step, so inspecting an object never
            // advances the game.
            case "show": Console.WriteLine(Show(target)); return;
            default: Console.WriteLine("unknown command " + words[0]); return;
        }
        // Every tap, hit, touch or leave is followed by exactly one Step.
        Engine.Step();
    }

    /// <summary>
    /// Output looks like "Item, active, sprite item, alpha 1.00, position …, scale …". Each
    /// optional part appears only when its component or value exists.
    /// </summary>
    public static string Show(GameObject go)
    {
        var parts = new System.Collections.Generic.List<string> { go.name, go.activeInHierarchy ? "active" : "inactive" };
        if (go.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text + "\"");
        // An Image's sprite takes precedence over a SpriteRenderer's.
        var sprite = go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null) parts.Add("sprite " + sprite.name);
        // The alpha comes from the first of these that exists: CanvasGroup, then any Graphic's
        // colour, then SpriteRenderer, then the skeleton's A. A CanvasGroup at 0 therefore hides a
        // Text's own alpha.
        float? alpha = go.GetComponent<CanvasGroup>()?.alpha ?? go.GetComponent<Graphic>()?.color.a
            ?? go.GetComponent<SpriteRenderer>()?.color.a ?? go.GetComponent<SkeletonAnimation>()?.skeleton?.A;
        // Two decimals, so 0.5 prints as "0.50".
        if (alpha != null) parts.Add("alpha " + alpha.Value.ToString("0.00"));
        if (go.GetComponent<SkeletonAnimation>()?.skeleton?.Skin is Spine.Skin skin) parts.Add("skin " + skin.Name);
        parts.Add("position " + go.transform.position);
        parts.Add("scale " + go.transform.localScale);
        return string.Join(", ", parts);
    }
}
