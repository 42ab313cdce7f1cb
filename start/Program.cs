// The start: does what the engine and the scene files do. It builds the scenes in code, loads
// MainMenu, then runs one typed line at a time from standard input:
//   frames N | send OBJECT METHOD [ARG] | show OBJECT | load SCENE | flag NAME VALUE
// send delivers a click or message; an ARG naming an object with a collider passes that collider,
// as a trigger entry, stay or exit does. flag sets a GlobalConstant value, as the game's attack,
// fire and police scripts (not part of these scripts) would.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static Program()
    {
        Engine.scenes["MainMenu"] = Scenes.MainMenu;
        Engine.scenes["Intro"] = Scenes.Intro;
        Engine.scenes["GamePlay"] = Scenes.GamePlay;
    }

    public static void Main()
    {
        Console.WriteLine(Run("load MainMenu"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>Does what one input line asks and says what it did.</summary>
    public static string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var go = w.Length > 1 ? Named(w[1]) : null;
        var command = w.FirstOrDefault();
        switch (command)
        {
            case "frames" when w.Length == 2 && int.TryParse(w[1], out int n):
                for (int i = 0; i < n; i++) Engine.Step();
                return "ran " + n + " frames; scene " + Engine.sceneName;
            case "load" when w.Length == 2 && Engine.scenes.ContainsKey(w[1]):
                Engine.Load(w[1]);
                // The scene's first frame runs before any input, as in Unity.
                Engine.Step();
                return "loaded " + w[1] + " and ran its first frame";
            case "flag" when w.Length == 3 && typeof(GlobalConstant).GetField(w[1]) is FieldInfo f:
                try { f.SetValue(null, Convert.ChangeType(w[2], f.FieldType)); }
                catch (FormatException) { return w[2] + " is not a " + f.FieldType.Name; }
                return w[1] + " = " + f.GetValue(null);
            case "show" when w.Length == 2 && go != null:
                return Show(go);
            case "send" when (w.Length == 3 || w.Length == 4) && go != null:
                var other = w.Length == 4 ? Named(w[3]) : null;
                var collider = other?.GetComponent<Collider>();
                var own = go.GetComponent<Collider>();
                // The engine sends nothing to an inactive object, nor a trigger message across a disabled collider.
                if (!go.activeSelf || collider != null && (!other.activeSelf || !collider.enabled || own != null && !own.enabled))
                {
                    return "nothing: " + w[1] + (go.activeSelf ? " or " + w[3] + " has its collider off or is inactive" : " is inactive");
                }
                go.SendMessage(w[2], collider != null ? collider : (object)w.ElementAtOrDefault(3));
                return "sent " + w[2] + " to " + w[1];
        }
        return go == null && w.Length > 1 && (command == "show" || command == "send") ? "no object named " + w[1] : "unknown line: " + line;
    }

    /// <summary>The object of that name in the loaded scene, active or not.</summary>
    public static GameObject Named(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static string Show(GameObject go)
    {
        var text = go.name + " (" + go.tag + ") active " + go.activeSelf;
        foreach (var c in go.components)
        {
            text += "\n  " + c.GetType().Name + (c is Behaviour b ? " enabled " + b.enabled : "");
            for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => m is FieldInfo || m is PropertyInfo))
                {
                    text += "\n    " + m.Name + ": " + Value(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c));
                }
            }
        }
        return text;
    }

    static string Value(object v)
    {
        if (v is UnityEngine.Object o) return o.name;
        if (v is IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
        return v == null ? "null" : v.ToString();
    }
}
