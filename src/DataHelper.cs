/*
 * Reads text assets under Resources/File and wraps PlayerPrefs so that every value is stored as a
 * string. Numbers round-trip through ToString and Parse.
 */
using System;
using UnityEngine;


public class DataHelper  {


    /// <summary>
    /// 读取指定文件
    /// </summary>
    /// <param name="fileName">路径以"File/"开头</param>
    public static string ReadFile(string fileName)
    {
        // A missing asset makes Load return null, so reading text throws.
        string content = Resources.Load<TextAsset>("File/"+fileName).text;
        return content;
    }

    public static void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static void Save(string key, int value)
    {
        // Ints are stored as strings, so they must be read back with LoadInt, not
        // PlayerPrefs.GetInt.
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static void Save(string key, float value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static string LoadString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static int LoadInt(string key, int defaultValue = 0)
    {
        string str = PlayerPrefs.GetString(key, defaultValue.ToString());
        // int.Parse throws if the key holds non-integer text, for example a value written with the
        // float overload.
        return int.Parse(str);
    }
    public static float LoadFloat(string key, float defaultValue = 0)
    {
        string str = PlayerPrefs.GetString(key, defaultValue.ToString());
        return float.Parse(str);
    }


    public static void Save(string key, DateTime date)
    {
        // DateTime.ToString and TryParse below both use the current culture.
        PlayerPrefs.SetString(key, date.ToString());
    }

    public static DateTime LoadDateTime(string key)
    {
        DateTime dt = DateTime.Now;
        // A missing key parses the 1970 default. Unparseable stored text makes TryParse return
        // DateTime.MinValue.
        DateTime.TryParse(LoadString(key, "1970/1/1 00:00:00"), out dt);
        return dt;
    }
}
