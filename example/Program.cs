// The start: does Unity's part and no more. It registers the two scene builders, loads
// "AlternativeScene" and reads commands from standard input, one a line, until the input ends or the
// game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    // The shop's handlers and the buttons that call them.
    private static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        { "MoveToLeft", "Left Button" }, { "MoveToRight", "Right Button" }, { "BuyGoat", "Buy Button" }
    };

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("AlternativeScene");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case "wait":
                Frames(int.Parse(argument));
                break;
            case "hold":
                // Holding the screen outside a button clears the selected button.
                EventSystem.current.currentSelectedGameObject = null;
                Engine.mouseDown = true;
                Frames(int.Parse(argument));
                Engine.mouseDown = false;
                Frames(1);
                break;
            case "click":
                Click(argument);
                break;
            case "key":
                Engine.keyDown = Enum.Parse<KeyCode>(argument);
                Frames(1);
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
    }

    // Calls the scene's handler of that name with what it takes: its Canvas, the pause overlay
    // Image or the Sound Button.
    private static void Click(string handler)
    {
        MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(handler)?.ReturnType == typeof(void));
        if (target == null)
        {
            Console.WriteLine("no button for " + handler);
            return;
        }
        MethodInfo method = target.GetType().GetMethod(handler);
        Type parameter = method.GetParameters().FirstOrDefault()?.ParameterType;
        GameObject button = buttons.ContainsKey(handler) ? GameObject.Find(buttons[handler]) : parameter == typeof(Button) ? GameObject.Find("Sound Button") : target.gameObject;
        if (!button.GetComponent<Button>()?.interactable ?? false)
        {
            Console.WriteLine(button.name + " is off");
            return;
        }
        object argument = parameter == typeof(Canvas) ? UnityEngine.Object.FindObjectsOfType<Canvas>()[0] : parameter == typeof(Image) ? GameObject.Find("Overlay").GetComponent<Image>() : button.GetComponent<Button>();
        EventSystem.current.currentSelectedGameObject = button;
        method.Invoke(target, parameter == null ? null : new[] { argument });
    }

    // The screen as text: each active object with its position and what it shows.
    private static void Show()
    {
        foreach (GameObject g in Engine.Active())
        {
            var parts = new List<string> { g.name, g.transform.position.ToString() };
            foreach (Component c in g.components)
            {
                switch (c)
                {
                    case Text text:
                        parts.Add("\"" + text.text + "\"");
                        break;
                    case CanvasGroup group:
                        parts.Add(Invariant($"alpha {group.alpha:F2}"));
                        break;
                    case Image image:
                        parts.Add(Invariant($"image {image.sprite?.name ?? "none"} alpha {image.color.a:F2}{(image.enabled ? "" : " off")}"));
                        break;
                    case Animator animator:
                        parts.Add("animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value)));
                        break;
                    case Button b:
                        parts.Add("interactable " + b.interactable);
                        break;
                    case RectTransform rect:
                        parts.Add(Invariant($"size {rect.rect.width:F0}x{rect.rect.height:F0}"));
                        break;
                }
            }
            Console.WriteLine(string.Join("  ", parts));
        }
    }

    private static string Invariant(FormattableString text)
    {
        return text.ToString(CultureInfo.InvariantCulture);
    }
}
