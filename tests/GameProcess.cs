// Test helper: plays the game as a player does, through the start program (run/) fed a script of
// typed commands, in its own save folder, optionally with the web server stand-in behind http_proxy.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

static class GameProcess
{
    public static string Root
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "Server", "server.py"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>A fresh save folder, optionally as a returning player's: "key=value" saved values.</summary>
    public static string NewSave(params string[] prefs)
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        if (prefs.Length > 0)
        {
            var strings = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string kv in prefs) strings[kv.Substring(0, kv.IndexOf('='))] = kv.Substring(kv.IndexOf('=') + 1);
            File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), System.Text.Json.JsonSerializer.Serialize(new { strings, ints = new { }, floats = new { } }));
        }
        return dir;
    }

    /// <summary>A saved value as the game stored it, or null.</summary>
    public static string Saved(string save, string key)
    {
        return PlayerSave.Read(save).TryGetValue(key, out string v) ? v : null;
    }

    /// <summary>A returning player past the guides, signed in today, at a map progress.</summary>
    public static string Veteran(int targetLevID, params string[] more)
    {
        string[] prefs = { "localDataGuide=111111", "signedToday=1", "nickName=tester01", "targetLevID=" + targetLevID, "LastLoginTime=" + PlayerSave.Time(DateTime.Now) };
        return NewSave(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(prefs, more)));
    }

    /// <summary>Runs the script (one command a line) and returns everything the game printed; a
    /// script error logged by the engine fails the test.</summary>
    public static string Play(string script, string save = null, string proxy = null, string env = null)
    {
        ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Run.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = System.Text.Encoding.UTF8,
        };
        psi.Environment["UNITY_SAVE_DIR"] = save ?? NewSave();
        psi.Environment["http_proxy"] = proxy ?? "http://127.0.0.1:9";
        foreach (string kv in (env ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)) psi.Environment[kv.Substring(0, kv.IndexOf('='))] = kv.Substring(kv.IndexOf('=') + 1);
        using Process p = Process.Start(psi);
        string err = null;
        Thread errReader = new Thread(() => err = p.StandardError.ReadToEnd());
        errReader.Start();
        p.StandardInput.Write(script.Replace("\r", "") + "\nquit\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        errReader.Join();
        Xunit.Assert.DoesNotContain("Exception:", output);
        return output + err;
    }
}

/// <summary>The web server stand-in on a free port, with its own state file.</summary>
public class ServerFixture : IDisposable
{
    readonly Process server;
    public string Proxy { get; }

    public ServerFixture() : this(null) { }

    /// <summary>With the remote switches of the given JSON object instead of the shipped ones.</summary>
    protected ServerFixture(string switches)
    {
        string state = GameProcess.NewSave();
        string args = " --port 0 --state " + Path.Combine(state, "used_codes.txt");
        if (switches != null)
        {
            File.WriteAllText(Path.Combine(state, "switches.json"), switches);
            args += " --switches " + Path.Combine(state, "switches.json");
        }
        ProcessStartInfo psi = new ProcessStartInfo("python3", "-u " + Path.Combine(GameProcess.Root, "stubs", "Server", "server.py") + args)
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        server = Process.Start(psi);
        server.ErrorDataReceived += (s, e) => { };
        server.BeginErrorReadLine();
        string line = server.StandardOutput.ReadLine();
        Proxy = "http://" + line.Substring(line.IndexOf("127.0.0.1"));
    }

    public void Dispose()
    {
        server.Kill();
        server.WaitForExit();
    }
}
