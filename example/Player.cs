// The example: it plays the Unity player's part for the game's scripts. It registers the scenes
// (Scenes.cs), loads Splash, and reads commands from standard input, one a line, running one frame
// after each but show and prefs; a command's input comes within that frame. With a prefs file,
// PlayerPrefs are loaded from it at the start and saved to it at the end.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Player
{
    const int FramesPerSecond = 30;

    public static void Main(string[] args)
    {
        string prefsFile = args.FirstOrDefault();
        if (prefsFile != null && File.Exists(prefsFile))
        {
            PlayerPrefs.Load(prefsFile);
        }
        Launch();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
        if (prefsFile != null)
        {
            PlayerPrefs.Save(prefsFile);
        }
    }

    public static void Launch()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Splash");
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        int frames = 1;
        Action input = null;
        switch (words[0])
        {
            case "show":
                Show();
                return;
            case "prefs":
                PlayerPrefs.Lines().ToList().ForEach(Console.WriteLine);
                return;
            case "wait":
                frames = (int)Math.Round(Number(rest) * FramesPerSecond);
                break;
            case "click":
                input = () => Click(rest);
                break;
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    Console.WriteLine("no key " + rest);
                    return;
                }
                Engine.PressKey(key);
                break;
            case "hit":
                input = () => Hit(rest);
                break;
            case "move":
                float[] xyz = rest.Split(' ').Select(Number).ToArray();
                input = () => Truck(t => t.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]));
                break;
            case "speed":
                input = () => Truck(t => t.GetComponent<RCC_CarControllerV3>().speed = Number(rest));
                break;
            case "press":
            case "release":
                input = () => Find(rest)?.SendMessage(words[0] == "press" ? "OnPointerDown" : "OnPointerUp", new PointerEventData());
                break;
            case "offline":
                Application.internetReachability = NetworkReachability.NotReachable;
                break;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            default:
                Console.WriteLine("no command " + words[0]);
                return;
        }
        Engine.Frame(1f / FramesPerSecond, input);
        for (int i = 1; i < frames; i++)
        {
            Engine.Frame(1f / FramesPerSecond);
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // click Type.Method [argument]: as the button wired to that method calls it.
    static void Click(string rest)
    {
        string[] parts = rest.Split(' ', 2);
        string[] typeAndMethod = parts[0].Split('.');
        Type type = typeof(GameOver).Assembly.GetType(typeAndMethod[0]);
        Object target = type == null ? null : Object.FindObjectOfType(type);
        if (!target || type.GetMethod(typeAndMethod[1]) == null)
        {
            Console.WriteLine("no " + parts[0]);
            return;
        }
        if (parts.Length == 1)
        {
            Engine.Call(target, typeAndMethod[1]);
        }
        else
        {
            Engine.Call(target, typeAndMethod[1], int.TryParse(parts[1], out int number) ? number : (object)parts[1]);
        }
    }

    // The player's truck touches the object: its trigger, else its solid collider.
    static void Hit(string name)
    {
        GameObject other = Find(name);
        Collider collider = other?.GetComponent<Collider>();
        if (collider == null)
        {
            return;
        }
        Truck(t =>
        {
            if (collider.isTrigger)
            {
                t.gameObject.SendMessage("OnTriggerEnter", collider);
            }
            else
            {
                t.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = collider });
            }
        });
    }

    static void Truck(Action<Transform> act)
    {
        if (GamePlayManager.instance)
        {
            act(GamePlayManager.instance.active_Vehicle);
        }
        else
        {
            Console.WriteLine("no truck");
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (found == null)
        {
            Console.WriteLine("no " + name);
        }
        return found;
    }

    static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.SceneObjects.Where(o => o.activeInHierarchy))
        {
            string line = o.name;
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                line += ": " + text.text;
            }
            if (o.GetComponent<Button>() is Button button && !button.interactable)
            {
                line += " [off]";
            }
            if (o.transform is RectTransform && Math.Round(o.transform.localPosition.x) != 0)
            {
                line += " @" + Math.Round(o.transform.localPosition.x).ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
