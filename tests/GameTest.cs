/*
 * Base for the level tests: the constructor resets shared static state, routes console output into
 * a buffer and starts the host, and Run feeds the host one command at a time. Tests run one at a
 * time because the engine's lists, saved values and the console are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game host afresh: saved values cleared, time running, the last test's objects gone.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        // A null Kept does nothing, since DestroyImmediate skips null; otherwise the kept object
        // and its children go at once.
        Object.Destroy(Host.Kept);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Menucontroler.checkPanelGamemode = 0;
        Console.SetOut(log);
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static int Tagged(string tag)
    {
        return Object.FindObjectsOfType<Collider2D>().Count(c => c.tag == tag);
    }

    /// <summary>
    /// A level's pause stops time and opens its panel; continue undoes both.
    /// </summary>
    protected static void PauseAndContinue(GameObject panelPause)
    {
        Run("btnPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(panelPause.activeSelf);
        Run("btnContinueGame");
        Assert.Equal(1, Time.timeScale);
        Assert.False(panelPause.activeSelf);
    }

    protected string Log()
    {
        return log.ToString();
    }

    protected void ClearLog()
    {
        // Clearing lets later log checks see only output written after this point.
        log.GetStringBuilder().Clear();
    }
}
