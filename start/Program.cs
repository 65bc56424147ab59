using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers the scenes and prefabs, loads the scene named by the first argument (MainScene when there
/// is none) and steps the engine stand-in one 1/60 s frame at a time in real time. Standard input is the remote,
/// one word a line (up, down, left, right, ok, back, menu), or the mouse (press X, drag X, release); look prints
/// the screen. Application.Quit or the end of input ends the program.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Open(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt");
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainScene");

        BlockingCollection<string> commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line.Trim());
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        KeyCode? keyUp = null;
        string command;
        for (long frames = 1; !EngineLoop.quit; frames++)
        {
            // A key goes down in one frame and up in the next.
            if (keyUp != null) { Input.KeyUp(keyUp.Value); keyUp = null; }
            else if (commands.TryTake(out command)) keyUp = Command(command);
            else if (commands.IsCompleted) break;
            EngineLoop.Step();
            long wait = frames * 1000 / 60 - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
        PlayerPrefs.Save();
    }

    static KeyCode? Command(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "up": key = KeyCode.UpArrow; break;
            case "down": key = KeyCode.DownArrow; break;
            case "left": key = KeyCode.LeftArrow; break;
            case "right": key = KeyCode.RightArrow; break;
            case "ok": key = KeyCode.Return; break;
            case "back": key = KeyCode.Escape; break;
            case "menu": key = KeyCode.Menu; break;
            case "look": EngineLoop.Look(); return null;
            case "press": Input.MousePress(float.Parse(words[1])); return null;
            case "drag": Input.MouseDrag(float.Parse(words[1])); return null;
            case "release": Input.MouseRelease(); return null;
            case "": return null;
            default: Console.WriteLine("? up down left right ok back menu look | press X, drag X, release"); return null;
        }
        Input.KeyDown(key);
        return key;
    }
}
