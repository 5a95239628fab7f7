using System;
using System.IO;
using System.Reflection;
using Revolt3.Player;

/// <summary>A fresh install of the game started the way the player starts it, driven through the player's commands.</summary>
sealed class GameSession : IDisposable
{
    public readonly Commands Commands;
    public readonly StringWriter Output = new StringWriter();
    readonly string m_Data;
    readonly bool m_TutorialDone;

    /// <summary>A fresh install; one whose player has not yet played the tutorial race starts with it (tutorialDone false).</summary>
    public GameSession(bool tutorialDone = true)
    {
        m_Data = Path.Combine(Path.GetTempPath(), "revolt3-test-" + Guid.NewGuid().ToString("N"));
        m_TutorialDone = tutorialDone;
        Start();
        // Game time runs at most 8 times real time, so the game's own timeouts (patch check, HTTP) leave the servers time to answer.
        Commands = new Commands { Out = Output, Pace = UnityEngine.Player.FrameStep / 8 };
    }

    void Start()
    {
        UnityEngine.Player.Reset();
        // A new process: the game's once-a-run statics start over.
        NetworkManagerInit(false);
        // CoroutineMgr keeps a coroutine player per screen in statics: an earlier session's are destroyed
        foreach (string players in new[] { "playerMainSet", "playerSubSet" })
            ((System.Collections.IDictionary)typeof(CoroutineMgr).GetField(players, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        ProudNetClient.HttpController.SetAccesstoken(string.Empty);
        UnityEngine.Player.PersistentDataPath = m_Data;
        if (m_TutorialDone) UnityEngine.PlayerPrefs.SetInt("tutorial_clear", 1);
        UnityEngine.Player.ResourcesPath = Path.Combine(RepoRoot, "Resources");
        MyData.Common.DbFilePath = m_Data + "/files/SqliteData.db";
        Program.Start();
        // the in-process game server, when a test uses it, answers on this game's frames (it shares the game's tables)
        if (InProcessServer.Started) UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("InProcessServer", typeof(InProcessServer)));
    }

    /// <summary>Quits the game and starts it again on the same install.</summary>
    public void Restart()
    {
        UnityEngine.Player.Quit();
        Start();
    }

    /// <summary>A new install (stand-in servers started) patched and logged in as a guest, the lobby open.</summary>
    public static GameSession LoggedIn()
    {
        ServerFixture.Ensure();
        GameSession game = new GameSession();
        game.Click("OnClick_Ok", 20);
        game.Click("OnClick_Guest", 20);
        game.Click("OnClick_Yes", 10);
        game.WaitForScreen("MainUI MU_LOBBY", 30);
        game.CloseEventBoard();
        return game;
    }

    /// <summary>The 7-day event's board as the lobby first showed it (null if none opened).</summary>
    public string EventBoard;

    /// <summary>Closes the 7-day event's board, the first start popup of a day while an event runs (it takes the close once
    /// today is marked, 1.5 s on), keeping what it showed.</summary>
    public void CloseEventBoard()
    {
        if (!WaitForScreen("SubUI SU_POPUP_DAILY_7DAY", 10).Contains("SubUI SU_POPUP_DAILY_7DAY")) return;
        EventBoard = Run("wait 2", "screen");
        Run("click OnClick_Close", "wait 0.5");
    }

    /// <summary>Clicks the target once it shows (a moment after, as a user would: a popup takes clicks once it is open); returns what the click printed.</summary>
    public string Click(string target, float seconds = 10)
    {
        WaitForScreen(target, seconds);
        return Run("wait 0.3", "click " + target, "wait 0.3");
    }

    public static string RepoRoot
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Revolt3.slnx"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>Runs the command lines and returns what they printed.</summary>
    public string Run(params string[] lines)
    {
        Output.GetStringBuilder().Clear();
        foreach (string line in lines) Commands.Run(line);
        return Output.ToString();
    }

    /// <summary>Waits (game time) until `screen` shows the text; returns the last screen.</summary>
    public string WaitForScreen(string text, float seconds)
    {
        string screen = "";
        Commands.WaitFor(() => (screen = Commands.Screen()).Contains(text), seconds);
        return screen;
    }

    // NetworkManager wakes once a run (a static flag): each session's own wakes, and code that builds one by hand finds it taken.
    static void NetworkManagerInit(bool done)
    {
        typeof(Revolt3.NetworkManager).GetField("init", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, done);
    }

    public void Dispose()
    {
        UnityEngine.Player.Reset();
        NetworkManagerInit(true);
        ProudNetClient.Listener.globalCallback = null;
        try { Directory.Delete(m_Data, true); } catch (IOException) { }
    }
}

/// <summary>The script exceptions logged while it is open, with their traces.</summary>
sealed class ExceptionLog : IDisposable
{
    public string Text = "";

    public ExceptionLog()
    {
        UnityEngine.Application.logMessageReceived += OnLog;
    }

    void OnLog(string text, string trace, UnityEngine.LogType type)
    {
        if (type == UnityEngine.LogType.Exception) Text += text + "\n" + trace + "\n";
    }

    public void Dispose()
    {
        UnityEngine.Application.logMessageReceived -= OnLog;
    }
}
