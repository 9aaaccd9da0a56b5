// Test helper for the menu tests: a returning player's save folder (PlayerPrefs.json written the way
// the game stores its values, all as strings), reading that save back, and picking the lines one
// command of a script printed out of the game's output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;

static class PlayerSave
{
    /// <summary>A save with every guide done and the given values on top.</summary>
    public static string Returning(params (string key, string value)[] values)
    {
        List<string> prefs = new List<string> { "localDataGuide=111111" };
        foreach (var (key, value) in values) prefs.Add(key + "=" + value);
        return GameProcess.NewSave(prefs.ToArray());
    }

    /// <summary>The string values of the save as the game left them.</summary>
    public static Dictionary<string, string> Read(string dir)
    {
        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")));
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (JsonProperty p in doc.RootElement.GetProperty("strings").EnumerateObject()) result[p.Name] = p.Value.GetString();
        return result;
    }

    /// <summary>A local time as a date text any culture parses (for quitTime, LastLoginTime).</summary>
    public static string Time(DateTime t)
    {
        return t.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>What the nth run of a command printed, up to the next command.</summary>
    public static string After(string output, string command, int nth = 1)
    {
        int at = -1;
        for (int i = 0; i < nth; i++)
        {
            at = output.IndexOf("> " + command + "\n", at + 1, StringComparison.Ordinal);
            if (at < 0) return string.Empty;
        }
        at += command.Length + 3;
        int end = output.IndexOf("\n> ", at - 1, StringComparison.Ordinal);
        return end < 0 ? output.Substring(at) : output.Substring(at, end + 1 - at);
    }

    /// <summary>The number shown in a "label" or other text line of a tree, e.g. Number(tree, "label").</summary>
    public static int Number(string tree, string name)
    {
        Match m = Regex.Match(tree, "\\b" + Regex.Escape(name) + " \"X?(-?\\d+)\"");
        if (!m.Success) throw new Xunit.Sdk.XunitException("no " + name + " number in:\n" + tree);
        return int.Parse(m.Groups[1].Value);
    }
}
