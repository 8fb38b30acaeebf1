// The host's commands (show, tap, drag, type, key, wait) over the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the loaded scene from one-line text commands. Start loads the first scene, and Execute
/// parses a command, acts through Input, EventSystem or PlayerLoop, then steps one frame. Show
/// prints object paths that Find reads back, and Path and Name build that path format.
/// </summary>
public static class Host
{
    /// <summary>
    /// Start can run more than once, but the scene builders are registered only on the first call.
    /// </summary>
    static bool registered;
    /// <summary>
    /// One frame at 30 frames a second, about 0.0333 s. Each command that acts on the scene
    /// advances the loop by this much.
    /// </summary>
    const float Frame = 1f / 30f;

    public static void Start()
    {
        if (!registered) { Scenes.RegisterAll(); registered = true; }
        SceneManager.LoadScene(model_GV.Scene_Logo);
        // The new scene gets a zero-length step and then one full frame before the first command
        // reads it.
        PlayerLoop.Step(0);
        PlayerLoop.Step(Frame);
    }

    public static string Execute(string line)
    {
        // The line is split into at most three parts, so the third part keeps its spaces. For
        // example, "type A/B hello world" types "hello world", and "drag A/B 10 20" leaves "10 20"
        // as the position.
        var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        // Only commands whose second word is a path look up a target. key takes a key name and
        // wait takes seconds.
        GameObject target = parts.Length > 1 && parts[0] != "key" && parts[0] != "wait" ? Find(parts[1]) : null;
        switch (parts[0])
        {
            case "show": return Show();
            case "wait":
                // wait runs the loop for that many seconds and returns here, without the extra
                // frame at the end.
                if (parts.Length < 2 || !Number(parts[1], out float seconds)) return "bad seconds: " + line;
                PlayerLoop.Run(seconds); return "";
            // A key name other than escape or home fails both guards and falls through to the
            // unknown-command case.
            case "key" when parts.Length > 1 && parts[1] == "escape": Input.PressKey(KeyCode.Escape); break;
            case "key" when parts.Length > 1 && parts[1] == "home":
                // home sends every object a pause and then, straight away, a resume.
                PlayerLoop.SendToAll("OnApplicationPause", true);
                PlayerLoop.SendToAll("OnApplicationPause", false);
                break;
            // A missing, inactive, hidden or unreachable target fails this guard and gets the "no
            // such active object" reply below.
            case "tap" when target != null && target.activeInHierarchy && !Blocked(target): EventSystem.Tap(target); break;
            case "drag" when target != null && target.activeInHierarchy && parts.Length > 2:
                var xy = parts[2].Split(' ');
                // A drag with no third part fails the guard above and is reported as no such
                // active object.
                if (xy.Length < 2 || !Number(xy[0], out float x) || !Number(xy[1], out float y)) return "bad position: " + line;
                EventSystem.Drag(target, new Vector3(x, y, 0));
                break;
            case "type" when target != null && target.activeInHierarchy && Typeable(target):
                var field = target.GetComponent<InputField>();
                // The whole text is set at once, and onEndEdit fires as if editing had finished.
                // "type path" with no text clears the field.
                field.text = parts.Length > 2 ? parts[2] : "";
                field.onEndEdit.Invoke(field.text);
                break;
            case "tap": case "drag": case "type": return "no such active object: " + (parts.Length > 1 ? parts[1] : "");
            default: return "unknown command: " + line;
        }
        // Only commands that acted get here, so show, wait and every error reply leave the loop
        // unstepped.
        PlayerLoop.Step(Frame);
        return "";
    }

    public static string Show()
    {
        var sb = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + "\n");
        foreach (var root in PlayerLoop.RootObjects.ToList()) Describe(root, Path(root), sb);
        return sb.ToString().TrimEnd();
    }

    static void Describe(GameObject go, string path, StringBuilder sb)
    {
        // An inactive object hides its whole subtree.
        if (!go.activeInHierarchy) return;
        // Only the first enabled Text, TMP_Text or InputField on an object is reported.
        var shown = go.GetComponents<Behaviour>().FirstOrDefault(b => b.enabled && (b is Text || b is TMPro.TMP_Text || b is InputField));
        string text = (shown as Text)?.text ?? (shown as TMPro.TMP_Text)?.text ?? (shown as InputField)?.text;
        // Newlines become " / " so that each entry stays on one output line.
        if (!string.IsNullOrEmpty(text) && Visible(go, shown as Graphic)) sb.Append("text ").Append(path).Append(": ").Append(text.Replace("\n", " / ")).Append('\n');
        // The pictures a player reads to play: the sigil row's colours and a click item's function.
        var image = go.GetComponent<Image>();
        // A sigil that was hit and fades out (no longer in use) is not part of the row.
        if (image?.sprite != null && Visible(go, image) && (go.GetComponent<ui_sigil_symbol>()?.isInUse ?? go.GetComponent<obj_drop_click_item>() != null))
            sb.Append("image ").Append(path).Append(": ").Append(image.sprite.name).Append('\n');
        // The two spaces after "tap" line its paths up with the "text", "type" and "image"
        // entries.
        if (Tappable(go)) sb.Append("tap  ").Append(path).Append('\n');
        if (shown is InputField && Typeable(go)) sb.Append("type ").Append(path).Append('\n');
        // The sigil row is read as a player reads it: left to right.
        foreach (Transform child in go.transform.Cast<Transform>().OrderBy(t => t.GetComponent<ui_sigil_symbol>() != null ? t.position.x : float.MinValue).ToList())
            Describe(child.gameObject, path + "/" + Name(child.gameObject), sb);
    }

    static bool Visible(GameObject go, Graphic g)
    {
        // A Graphic with alpha 0 is hidden. Walking up the parents, an enabled CanvasGroup at
        // alpha 0, or a zero x or y scale on any level, also hides the object.
        if (g != null && g.color.a <= 0) return false;
        for (var t = go.transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup cg && cg.enabled && cg.alpha <= 0 || t.localScale.x == 0 || t.localScale.y == 0) return false;
        return true;
    }

    // A player does not tap what is hidden (alpha 0) or what no raycast reaches.
    static bool Blocked(GameObject go) => !Visible(go, null) || !EventSystem.Reachable(go);

    /// <summary>
    /// An object counts as typeable only if its InputField is interactable and a tap could reach
    /// it.
    /// </summary>
    static bool Typeable(GameObject go) => go.GetComponent<InputField>()?.IsInteractable() == true && !Blocked(go);

    static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

    static bool Tappable(GameObject go)
    {
        if (Blocked(go)) return false;
        var button = go.GetComponent<Button>();
        // When a Button is present it decides alone. Otherwise any active script handling click,
        // pointer down, pointer up or drag start makes the object tappable.
        if (button != null) return button.IsInteractable() && button.isActiveAndEnabled;
        return go.GetComponents<MonoBehaviour>().Any(m => m.isActiveAndEnabled && (m is IPointerClickHandler || m is IPointerDownHandler || m is IPointerUpHandler || m is IBeginDragHandler));
    }

    // Same-named siblings are told apart as name[1], name[2], ... after the first.
    static string Name(GameObject go)
    {
        var siblings = go.transform.parent == null ? PlayerLoop.RootObjects.Select(r => r.transform).ToList() : go.transform.parent.Cast<Transform>().ToList();
        // The index counts only siblings with the same name. The first keeps its bare name, so
        // three siblings called Item print as Item, Item[1] and Item[2].
        int index = siblings.Where(s => s.name == go.name).ToList().IndexOf(go.transform);
        return index > 0 ? $"{go.name}[{index}]" : go.name;
    }

    static string Path(GameObject go) => go.transform.parent == null ? Name(go) : Path(go.transform.parent.gameObject) + "/" + Name(go);

    /// <summary>
    /// Reads the paths that Name and Path write. "Item[2]" picks the third sibling named Item, and
    /// each level is searched only below the first match of the level before. A bracket that does
    /// not hold an integer, or that starts the part, is taken as part of a literal name with index
    /// 0.
    /// </summary>
    public static GameObject Find(string path)
    {
        IEnumerable<Transform> level = PlayerLoop.RootObjects.Select(r => r.transform).ToList();
        Transform found = null;
        foreach (var part in path.Split('/'))
        {
            string name = part; int index = 0;
            int b = part.LastIndexOf('[');
            if (b > 0 && part.EndsWith("]") && int.TryParse(part.Substring(b + 1, part.Length - b - 2), out index)) name = part.Substring(0, b);
            found = level.Where(t => t.name == name).Skip(index).FirstOrDefault();
            if (found == null) return null;
            level = found.Cast<Transform>().ToList();
        }
        return found?.gameObject;
    }
}
