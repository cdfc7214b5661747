// Scene-building helpers for the host: objects, components with their inspector values, blank
// placeholder art and Spine skeletons by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    /// <summary>
    /// Creates a RectTransform-based object when ui is set or when the parent already uses a
    /// RectTransform, so every child of the canvas gets one without asking. For example,
    /// Obj("ScoreLabel", mainUI) gets a RectTransform because mainUI sits under the canvas.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true, bool ui = false, float x = 0, float y = 0)
    {
        var go = ui || (parent != null && parent.transform is RectTransform) ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        // Set after SetParent so x and y are local to the parent, for example a spawn slot at y -3
        // under its spawn point.
        go.transform.localPosition = new Vector3(x, y);
        // Deactivation comes last, after tag, parent and position are set; objects are active by
        // default.
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>Adds a component and sets its inspector values: name, value, name, value ...</summary>
    public static T Add<T>(GameObject go, params object[] fields) where T : Component => Set(go.AddComponent<T>(), fields);

    /// <summary>
    /// The fields array must alternate a field name (cast to string) and its value. An odd count
    /// throws on reading the value after the last name, and a name that is not a string throws on
    /// the cast.
    /// </summary>
    public static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            var field = Field(target.GetType(), (string)fields[i]);
            var value = fields[i + 1];
            // Primitive fields get converted values, so an int 20 meant for a float field is
            // stored as 20f. Strings, enums, structs such as Vector2 or Color, lists and null are
            // stored unchanged. A null value is not IConvertible, so it goes in as null.
            field.SetValue(target, value is IConvertible && field.FieldType.IsPrimitive ? Convert.ChangeType(value, field.FieldType) : value);
        }
        return target;
    }

    /// <summary>
    /// Walks from the given type up through every base type with DeclaredOnly, so private fields
    /// declared in a base class are found as well. The most derived declaration wins. A name found
    /// nowhere throws ArgumentException naming the type.
    /// </summary>
    static FieldInfo Field(Type type, string name)
    {
        for (var t = type; t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) return f;
        throw new ArgumentException(type.Name + " has no field " + name);
    }

    public static List<T> List<T>(params T[] items) => items.ToList();
    public static Sprite Art(string name) => new Sprite(name);
    /// <summary>
    /// Sprites are numbered from 0: Arts("face_", 3) gives face_0, face_1 and face_2.
    /// </summary>
    public static List<Sprite> Arts(string prefix, int count) => Enumerable.Range(0, count).Select(i => Art(prefix + i)).ToList();
    /// <summary>
    /// Names("fire_", 2, first: 1) gives fire_1 and fire_2; with the default first it gives fire_0
    /// and fire_1.
    /// </summary>
    public static List<string> Names(string prefix, int count, int first = 0) => Enumerable.Range(first, count).Select(i => prefix + i).ToList();

    /// <summary>
    /// A null sprite name leaves the Image without a sprite. The colour is always white, with only
    /// alpha varying.
    /// </summary>
    public static Image Img(GameObject go, string sprite = null, float alpha = 1) =>
        Add<Image>(go, "sprite", sprite == null ? null : Art(sprite), "color", new Color(1, 1, 1, alpha));

    public static Text Txt(GameObject go, string text = "", float alpha = 1) => Add<Text>(go, "text", text, "color", new Color(1, 1, 1, alpha));

    public static SpriteRenderer SpriteOn(GameObject go, string sprite = null, float alpha = 1) =>
        Add<SpriteRenderer>(go, "sprite", sprite == null ? null : Art(sprite), "color", new Color(1, 1, 1, alpha));

    /// <summary>
    /// Called with alpha 0 and interactable false to build a hidden panel, as the character select
    /// and gacha canvases do.
    /// </summary>
    public static CanvasGroup Group(GameObject go, float alpha = 1, bool interactable = true) =>
        Add<CanvasGroup>(go, "alpha", alpha, "interactable", interactable);

    /// <summary>
    /// Adds a MeshRenderer before the SkeletonAnimation; MainStageGacha later reads it back with
    /// GetComponent. Animations become a name-to-seconds dictionary, so a repeated animation name
    /// makes ToDictionary throw.
    /// </summary>
    public static SkeletonAnimation Skeleton(GameObject go, IEnumerable<string> skins, params (string name, float seconds)[] animations)
    {
        go.AddComponent<MeshRenderer>();
        return Add<SkeletonAnimation>(go, "skeletonData", new Spine.SkeletonData(skins, animations.ToDictionary(a => a.name, a => a.seconds)));
    }

    /// <summary>A sound effect or music: an AudioSource on an object of its own.</summary>
    public static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();

    public static GameObject Prefab(GameObject root) => Engine.Prefab(root);
}
