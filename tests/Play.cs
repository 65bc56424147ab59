using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// A scene of the start (or none), loaded in an empty world as the start loads it, stepped frame by frame; the screen lines
/// are kept. By default today's sign-in and timed rewards are already taken, so no panel covers the menu.
/// </summary>
public sealed class Play : IDisposable
{
    readonly StringWriter lines = new StringWriter();

    public Play(string scene = "MainScene", bool rewardsTaken = true, Action prefs = null)
    {
        EngineLoop.Reset();
        EngineLoop.screen = lines;
        AndroidJavaObject.answerPaid = false;
        UnityEngine.Random.InitState(7);
        GameInfomation.wawaIdList.Clear();
        GameInfomation.wawaTanchaung = GameInfomation.DisZhuazhuWawaTanchuang = true;
        GameInfomation.isZhuazhuWawa = GameInfomation.IsDestroyWawa = GameInfomation.isDestroywawatanchuang = false;
        GameInfomation.isTriggerWawa = GameInfomation.isTriggerWawatwice = false;
        if (rewardsTaken)
        {
            SetDay(DateTime.Now);
            foreach (string key in new[] { "mdaily", "mnoon", "mafternoon", "mevening" }) PlayerPrefs.SetInt(key, 1);
        }
        if (prefs != null) prefs();
        Scenes.Register();
        if (scene != null) SceneManager.LoadScene(scene);
    }

    public static void SetDay(DateTime day)
    {
        PlayerPrefs.SetInt("mYear", day.Year);
        PlayerPrefs.SetInt("mMonth", day.Month);
        PlayerPrefs.SetInt("mDay", day.Day);
    }

    public string Screen { get { return lines.ToString(); } }
    public MainScene Main { get { return GameObject.Find("MainScene").GetComponent<MainScene>(); } }

    /// <summary>Lines printed from now on.</summary>
    public Func<string> Mark()
    {
        int at = lines.ToString().Length;
        return () => lines.ToString().Substring(at);
    }

    public void Run(float seconds) { EngineLoop.Run(seconds); }

    // A remote key: down in one frame, up in the next.
    public void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            Input.KeyDown(key);
            EngineLoop.Step();
            Input.KeyUp(key);
            EngineLoop.Step();
        }
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    public void Dispose()
    {
        EngineLoop.screen = Console.Out;
        Assert.Empty(EngineLoop.errors);
    }
}
