using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the scene, runs a second of frames, then hands on one event a line
/// from standard input and runs a second of frames after each.
/// </summary>
public static class Program
{
    private static string scroll;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Handle(line);
    }

    public static void Start()
    {
        scroll = null;
        Engine.Start(Scene.Build);
        RunSecond();
    }

    /// <summary>
    /// "object method [argument]", "key KeyCode", "drag object position" or "load".
    /// </summary>
    public static void Handle(string line)
    {
        string[] words = line.Split(' ', 3);
        switch (words[0])
        {
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "drag":
                GameObject target = GameObject.Find(words[1]);
                foreach (IBeginDragHandler handler in target.GetComponents<IBeginDragHandler>()) handler.OnBeginDrag(new PointerEventData());
                target.GetComponent<ScrollRect>().horizontalNormalizedPosition = float.Parse(words[2], CultureInfo.InvariantCulture);
                foreach (IEndDragHandler handler in target.GetComponents<IEndDragHandler>()) handler.OnEndDrag(new PointerEventData());
                break;
            case "load":
                Engine.LoadScene(Scene.Build);
                break;
            default:
                GameObject.Find(words[0]).SendMessage(words[1], words.Length > 2 ? words[2] : null);
                break;
        }
        RunSecond();
    }

    private static void RunSecond()
    {
        for (int i = 0; i < 30; i++) Engine.Frame(1f / 30);
        string position = GameObject.Find("SkinPanels").GetComponent<ScrollRect>().horizontalNormalizedPosition.ToString("0.00", CultureInfo.InvariantCulture);
        if (position != scroll) Console.WriteLine("scroll SkinPanels " + (scroll = position));
    }
}
