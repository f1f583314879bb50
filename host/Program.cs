/*
 * The start: plays Unity's part for the game's scripts. It registers the scenes, loads "menu", then
 * reads commands, one a line, from standard input, and after each prints what the screen shows:
 *   press NAME        presses an on-screen (CnControls) button for one frame
 *   axis NAME VALUE   sets an on-screen joystick axis, which keeps that value
 *   click NAME        clicks a UI button
 *   wait SECONDS      runs the game, 60 frames a second
 * An optional argument WIDTHxHEIGHT sets the screen (default 960x540). Application.Quit or the
 * end of input ends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static bool quit;

    static Program()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            string[] size = args[0].Split('x');
            Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
        }
        Console.WriteLine(Load("menu"));
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Load(string scene)
    {
        quit = false;
        Engine.LoadScene(scene);
        Engine.Frame();
        return Show();
    }

    /** Carries out one command and returns the screen after it, or why it was refused. */
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            string refused = words[0] == "press" || words[0] == "axis" || words[0] == "click" ? Touch(words[1], words[0] == "click") : null;
            if (refused != null)
            {
                return refused;
            }
            switch (words[0])
            {
                case "press":
                    CnInputManager.PressButton(words[1]);
                    break;
                case "axis":
                    CnInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Find(words[1]).GetComponent<Button>().onClick.Invoke();
                    break;
                case "wait":
                    frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            return "Commands: press NAME, axis NAME VALUE, click NAME, wait SECONDS.";
        }
        for (int i = 0; (i < frames || Engine.sceneStarting) && !quit; i++)
        {
            Engine.Frame();
        }
        return quit ? "The game has quit." : Show();
    }

    /** Why a control can't be touched: missing, hidden, or not the kind the command is for. */
    static string Touch(string name, bool click)
    {
        GameObject control = Find(name == "Horizontal" || name == "Vertical" ? "Joystick" : name);
        if (control == null)
        {
            return "There is no " + name + " here.";
        }
        if (!control.activeInHierarchy)
        {
            return name + " is hidden and can't be touched.";
        }
        if (click != (control.GetComponent<Button>() != null))
        {
            return click ? name + " is pressed, not clicked." : name + " is clicked, not pressed.";
        }
        return null;
    }

    static GameObject Find(string name)
    {
        GameObject found = null;
        foreach (GameObject obj in Engine.Objects)
        {
            if (obj.name == name && (found == null || obj.activeInHierarchy))
            {
                found = obj;
            }
        }
        return found;
    }

    /** The screen: scene, shown UI parts, texts, health, lit laser, ship, enemies and shots. */
    public static string Show()
    {
        List<string> shown = new List<string>();
        List<string> texts = new List<string>();
        List<string> hud = new List<string>();
        List<string> world = new List<string>();
        foreach (GameObject obj in Engine.Objects)
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            Image image = obj.GetComponent<Image>();
            Text text = obj.GetComponent<Text>();
            SelectedLaserColor icon = obj.GetComponent<SelectedLaserColor>();
            if (image != null)
            {
                shown.Add(obj.name);
            }
            if (text != null && text.text != "")
            {
                texts.Add(text.text);
            }
            if (obj.tag == "HP")
            {
                hud.Add("health bar: " + Number(image.fillAmount));
            }
            if (icon != null && image.color.a == 1f)
            {
                hud.Add("laser lit: " + icon.laserColor);
            }
            if (obj.tag == "Player" || obj.GetComponent<MoveToPlayer>() || obj.GetComponent<BulletFire>() || obj.GetComponent<ShootPlayerDamage>())
            {
                Vector3 place = obj.transform.position;
                world.Add(obj.name + " at (" + Number(place.x) + ", " + Number(place.y) + ") facing " + Math.Round(obj.transform.rotation.eulerAngles.z) % 360);
            }
        }
        string music = Find("Music").GetComponent<AudioSource>().mute ? "muted" : "on";
        List<string> lines = new List<string>
        {
            "scene " + Engine.sceneName + ", time x" + Time.timeScale + ", camera size " + Number(Camera.main.orthographicSize) + ", music " + music,
            "shown: " + string.Join(", ", shown),
            "text: " + string.Join(" | ", texts)
        };
        lines.AddRange(hud);
        lines.AddRange(world);
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    static string Number(float value)
    {
        return value.ToString("0.00", CultureInfo.InvariantCulture);
    }
}
