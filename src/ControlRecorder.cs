/*
 * Records and replays the hero's inputs as pairs of forward distance and key, one set per level.
 * In record mode, Record appends a pair for each input, and SaveToFile writes them as "z,key"
 * lines to a file named from the level ID and game type, then clears the buffer. ReadFromFile
 * loads the matching Resources text asset into the same list and switches to replay mode. Replay,
 * called repeatedly, fires each stored action once the hero's z reaches its recorded z. All calls
 * share the static list, mode, index and level key.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

public class ControlRecorder
{
    public static HeroController controller;
    static List<ControlData> data = new List<ControlData>();
    static string folder = "G:\\Dev\\UnityProj\\UnityProject\\Assets\\Resources\\ControlData\\";
    /// <summary>
    /// Inputs at z zero or below are dropped. The level key is fixed at the first stored input and
    /// kept until SaveToFile clears it.
    /// </summary>
    public static void Record(float z, string key)
    {
        if (mode == 1) return;
        if (z <= 0) return;
        if (lvid == string.Empty)
        {
            lvid = GameAttribute.CurLevelID + string.Empty + (int)GameAttribute.gameType;
            Debug.LogError("Recording... lvid=" + lvid);
        }
        data.Add(new ControlData(z, key));
    }
    /// <summary>
    /// Writes nothing in replay mode. Resetting lvid afterwards lets the next level compute its own
    /// key.
    /// </summary>
    public static void SaveToFile()
    {
        if (mode == 1) return;
        using (StreamWriter sw = new StreamWriter(folder + "ControlData_Level" + lvid + ".txt"))
        {
            for (int i = 0; i < data.Count; i++)
            {
                sw.WriteLine(data[i].Z.ToString(CultureInfo.InvariantCulture) + "," + data[i].Key);
            }
        }
        data.Clear();
        lvid = string.Empty;
    }
    /// <summary>
    /// Only ReadFromFile changes this, and nothing in this class sets it back to 0, so Record and
    /// SaveToFile stay inert after a load.
    /// </summary>
    static int mode = 0; // record=0 replay=1
    /// <summary>
    /// Next entry to replay; -1 means no replay is active.
    /// </summary>
    static int index = -1;
    static string lvid = string.Empty;
    public static void ReadFromFile()
    {
        if (lvid == string.Empty)
        {
            lvid = GameAttribute.CurLevelID + string.Empty + (int)GameAttribute.gameType;
        }
        TextAsset asset = Resources.Load<TextAsset>("ControlData/ControlData_Level" + lvid);
        if (asset == null)
        {
            Debug.LogError("file not found id=" + lvid);
            lvid = string.Empty;
            return;
        }
        lvid = string.Empty;
        data.Clear();
        // Splitting on both '\n' and '\r' leaves empty strings between CRLF pairs; the length
        // check below skips them and any one-character line.
        string[] lines = asset.text.Split('\n', '\r');
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Length > 1)
            {
                string[] tmp = lines[i].Split(',');
                // Each kept line must hold a number, a comma and a key, or the parse or tmp[1]
                // throws.
                data.Add(new ControlData(float.Parse(tmp[0], CultureInfo.InvariantCulture), tmp[1]));
            }
        }
        Debug.LogError("Data length" + data.Count);
        index = 0;
        mode = 1;
    }
    public static void Replay()
    {
        if ((mode == 1) && (data.Count > 0) && (index > -1))
        {
            if (index < data.Count)
            {
                // At most one entry fires per call. For example, with entries at z 10 and 12 and
                // the hero already at z 15, they fire on two successive calls.
                if (data[index].Z <= HeroAgent.curHero.heroPos.z)
                {
                    if (controller == null)
                    {
                        controller = HeroAgent.GetCurController();
                    }
                    // Unknown keys do nothing but still advance the index.
                    switch (data[index].Key)
                    {
                        case "A":
                            controller.TurnLeft();
                            break;
                        case "D":
                            controller.TurnRight();
                            break;
                        case "W":
                            controller.Jump();
                            break;
                        case "S":
                            controller.Roll();
                            break;
                        case "T":
                            HeroAgent.curHero.ActiveShoot();
                            break;
                    }
                    index++;
                }
            }
            else
            {
                // All entries are used, so the buffer empties and index returns to -1, which ends
                // replay until the next load.
                data.Clear();
                index = -1;
            }
        }
    }
}

public class ControlData
{
    public float Z;
    public string Key;

    public ControlData(float z, string key)
    {
        Z = z;
        Key = key;
    }
}
