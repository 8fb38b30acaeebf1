// Scene-building helpers for the host's scene builders: objects, components, wiring by field name, blank engine objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        => Obj(name, parent, active).AddComponent<T>();

    public static Text Text(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    // A button whose onClick calls a script's method by name, as the scene's inspector wires it.
    public static Button Button(string name, Transform parent, UnityEngine.Object target, string method, bool active = true)
    {
        var b = Add<Button>(name, parent, active);
        b.gameObject.AddComponent<Image>();
        if (target != null) b.onClick.AddPersistentListener(target, method);
        return b;
    }

    public static GameObject Prefab(string name) => GameObject.CreatePrefab(name);

    // A DOTweenAnimation the scripts play by hand.
    public static DOTweenAnimation Tween(GameObject go, DOTweenAnimationType type, Vector3 end = default, string id = "", float duration = 0.4f, bool kill = true)
    {
        var a = go.AddComponent<DOTweenAnimation>();
        a.animationType = type;
        a.endValueV3 = end;
        a.duration = duration;
        a.id = id;
        a.autoPlay = false;
        a.autoKill = kill;
        return a;
    }

    // Blank clips name1..nameN (one is just `name`) and blank sprites.
    public static AudioClip[] Clips(string name, int n) => Enumerable.Range(1, n).Select(i => new AudioClip { name = n > 1 ? name + i : name }).ToArray();
    public static Sprite[] Sprites(IEnumerable<string> names) => names.Select(n => new Sprite { name = n }).ToArray();

    // Sets a field (of any access level) as the scene's inspector would.
    public static T Set<T>(T target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, Fields | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(target, value); return target; }
        }
        throw new ArgumentException($"{target.GetType().Name} has no field {field}");
    }

    public static object Get(object target, string field)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, Fields | BindingFlags.DeclaredOnly);
            if (f != null) return f.GetValue(target);
        }
        throw new ArgumentException($"{target.GetType().Name} has no field {field}");
    }

    // Fills every unwired engine-type field (Text, Image, Transform, ParticleSystem, AudioClip, ...) with a fresh blank
    // object named after the field, under the component's GameObject; the game's own components are wired by hand.
    public static T Fill<T>(T c) where T : Component
    {
        var stubs = typeof(GameObject).Assembly;
        for (var t = c.GetType(); t != null && t.Assembly != stubs; t = t.BaseType)
            foreach (var f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
            {
                if (f.FieldType.Assembly != stubs || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
                if ((UnityEngine.Object)f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                f.SetValue(c, Blank(f.FieldType, f.Name, c.transform));
            }
        return c;
    }

    static UnityEngine.Object Blank(Type type, string name, Transform parent)
    {
        if (type == typeof(GameObject)) return Obj(name, parent);
        if (typeof(Component).IsAssignableFrom(type))
        {
            var go = Obj(name, parent);
            return type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
        }
        var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
        asset.name = name;
        return asset;
    }
}
