using System;
using System.IO;
using Revolt3.Player;

/// <summary>A fresh install of the game started the way the player starts it, driven through the player's commands.</summary>
sealed class GameSession : IDisposable
{
    public readonly Commands Commands;
    public readonly StringWriter Output = new StringWriter();
    readonly string m_Data;

    public GameSession()
    {
        UnityEngine.Player.Reset();
        m_Data = Path.Combine(Path.GetTempPath(), "revolt3-test-" + Guid.NewGuid().ToString("N"));
        UnityEngine.Player.PersistentDataPath = m_Data;
        UnityEngine.Player.ResourcesPath = Path.Combine(RepoRoot, "Resources");
        MyData.Common.DbFilePath = m_Data + "/SqliteData.db";
        Program.Start();
        Commands = new Commands { Out = Output };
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

    public void Dispose()
    {
        UnityEngine.Player.Reset();
        try { Directory.Delete(m_Data, true); } catch (IOException) { }
    }
}
