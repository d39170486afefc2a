// Stands in for the Unity player and the game's scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Public so the tests can reach the scene; each Load call replaces it.
    /// </summary>
    public static menuScript menu;
    static ElementScript element;
    static MonoBehaviour[] scripts;
    /// <summary>
    /// These are only the public instance fields declared on menuScript itself. Load fills them,
    /// and Screen lists their active GameObjects in this order.
    /// </summary>
    static FieldInfo[] fields = typeof(menuScript).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    static void Main()
    {
        Load();
        // The empty first line matches no command, so the first output is the screen right after
        // Load. The loop ends when ReadLine returns null at end of input.
        for (var line = ""; line != null; line = Console.ReadLine())
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Load()
    {
        menu = new GameObject("menu").AddComponent<menuScript>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.gameObject.AddComponent<SpriteRenderer>();
        foreach (var f in fields.Where(f => !f.FieldType.IsArray))
        {
            var t = f.FieldType;
            // A GameObject field gets a new object, and a Component field gets a new GameObject
            // carrying that component. Any other type, such as a sprite or clip, is built by its
            // parameterless constructor.
            var o = (UnityEngine.Object)(t == typeof(GameObject) ? new GameObject(f.Name) : t.IsSubclassOf(typeof(Component)) ? new GameObject(f.Name).AddComponent(t) : Activator.CreateInstance(t));
            o.name = f.Name;
            (o as GameObject)?.SetActive(new[] { "menuPanel", "howTo", "mute", "background" }.Contains(f.Name));
            f.SetValue(menu, o);
        }
        // Screen counts a heart as full while its texture is the very can1 object.
        menu.raw = new[] { new GameObject("raw"), new GameObject("raw"), new GameObject("raw") };
        foreach (var h in menu.raw)
        {
            h.AddComponent<RawImage>().texture = menu.can1;
        }
        menu.mute.AddComponent<Image>().sprite = menu.muteOn;
        element = new GameObject("element").AddComponent<ElementScript>();
        element.transform.position = new Vector3(0, 5, 0);
        // Sharing the menu's score Text makes points the element scores appear in the screen's
        // score field.
        element.score = menu.score;
        // This array order is also the order of the Start calls and of each frame's Update calls.
        scripts = new MonoBehaviour[] { menu, menu.joy.AddComponent<joyController>(), element };
        Send("Start", scripts);
    }

    public static string Run(string line)
    {
        var w = line.Split(' ');
        if (new[] { "StartGame", "PauseGame", "toContinue", "RestartGame", "Mute", "HowTo" }.Contains(line))
        {
            typeof(menuScript).GetMethod(line).Invoke(menu, null);
        }
        else if (w[0] == "frames" && w.Length == 2)
        {
            for (int n = int.Parse(w[1]); n > 0; n--)
            {
                // Each frame re-checks activeSelf, so a script whose GameObject is switched off
                // gets no Update.
                Send("Update", scripts.Where(s => s.gameObject.activeSelf).ToArray());
            }
        }
        else if (w[0] == "tap" && w.Length == 3)
        {
            // The hit test compares squared distance to 1. From the element at (0, 5), a tap at 0
            // 5 gives 0 and hits, while a tap at 2 -3 gives 4 + 64 = 68 and misses.
            float x = float.Parse(w[1]), y = float.Parse(w[2]);
            var e = element.transform.position;
            Input.mousePosition = new Vector3(x, y, 0);
            // The button reads as down for exactly the one frame run below.
            Input.buttonDown = true;
            if ((e.x - x) * (e.x - x) + (e.y - y) * (e.y - y) <= 1)
            {
                Send("OnMouseDown", element);
            }
            Run("frames 1");
            Input.buttonDown = false;
        }
        return Screen();
    }

    static void Send(string method, params MonoBehaviour[] to)
    {
        foreach (var s in to)
        {
            // NonPublic lets private messages such as Start be found; a script without the method
            // is skipped.
            s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, null);
        }
    }

    static string Screen()
    {
        var on = fields.Select(f => f.GetValue(menu)).OfType<GameObject>().Where(g => g.activeSelf).Select(g => g.name);
        var hearts = menu.raw.Select(h => h.GetComponent<RawImage>().texture == menu.can1 ? "full" : "empty");
        var joy = menu.joy.transform.position;
        return $"on: {string.Join(" ", on)} | score {menu.score.text} high {menu.highScore.text} now {menu.nowScore.text} | hearts {string.Join(" ", hearts)} | "
            + $"{menu.GetComponent<SpriteRenderer>().sprite?.name} angle {menu.transform.eulerAngles.z:0} | camera {menu.cameraAnim.state} | joy {joy.x} {joy.y} | element {element.transform.position.y:0.00}";
    }
}
