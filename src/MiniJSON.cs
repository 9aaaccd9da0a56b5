/*
 * Small JSON reader and writer for the game's saves, data files and server messages. jsonDecode
 * gives a Hashtable for an object, an ArrayList for an array, a string, a double, a bool or null,
 * and null for text that is not JSON. jsonEncode writes Hashtables and other dictionaries, lists,
 * strings, numbers and bools; characters outside ASCII are written as \u escapes, so the text
 * survives an ASCII channel.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public class MiniJSON
{
    /// <summary>
    /// Parses one value from the start of the text and then allows only whitespace after it, so
    /// "[1, 2] x" gives null because index stops at the x. Every Parse method shares index and ok
    /// by reference: each one consumes its characters and moves index on, and any of them can set
    /// ok to false. A failure anywhere therefore makes the whole result null. The text "null" also
    /// decodes to null, so it can't be told apart from bad input.
    /// </summary>
    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        int index = 0;
        bool ok = true;
        object value = ParseValue(json, ref index, ref ok);
        SkipSpace(json, ref index);
        return ok && index == json.Length ? value : null;
    }

    public static string jsonEncode(object json)
    {
        StringBuilder builder = new StringBuilder();
        return WriteValue(json, builder) ? builder.ToString() : null;
    }

    /// <summary>
    /// char.IsWhiteSpace accepts more than the four JSON whitespace characters; a non-breaking
    /// space between tokens is skipped too.
    /// </summary>
    static void SkipSpace(string json, ref int index)
    {
        while (index < json.Length && char.IsWhiteSpace(json[index]))
        {
            index++;
        }
    }

    /// <summary>
    /// Picks the parser from the first non-space character. A number must start with '-' or a
    /// digit, so "+1" and ".5" fail here.
    /// </summary>
    static object ParseValue(string json, ref int index, ref bool ok)
    {
        SkipSpace(json, ref index);
        if (index >= json.Length)
        {
            ok = false;
            return null;
        }
        char c = json[index];
        if (c == '{')
        {
            return ParseObject(json, ref index, ref ok);
        }
        if (c == '[')
        {
            return ParseArray(json, ref index, ref ok);
        }
        if (c == '"')
        {
            return ParseString(json, ref index, ref ok);
        }
        if (c == '-' || char.IsDigit(c))
        {
            return ParseNumber(json, ref index, ref ok);
        }
        // CompareOrdinal compares at most the word's length, so a truncated "tru" at the end of
        // the text does not match. For "trueX", true is matched here and the caller then fails on
        // the X.
        foreach (string word in new[] { "true", "false", "null" })
        {
            if (string.CompareOrdinal(json, index, word, 0, word.Length) == 0)
            {
                index += word.Length;
                // true and false come back as boxed bools, and null comes back as a plain null.
                return word == "null" ? null : (object)(word == "true");
            }
        }
        ok = false;
        return null;
    }

    /// <summary>
    /// Called with index on the '{' and leaves index just past the matching '}'. A repeated key
    /// keeps its last value because of the indexer assignment. A trailing comma, as in {"a":1,},
    /// fails when the next pass finds '}' where a quoted key must be. The table is returned even
    /// when parsing fails; callers rely on ok.
    /// </summary>
    static Hashtable ParseObject(string json, ref int index, ref bool ok)
    {
        Hashtable table = new Hashtable();
        index++;
        SkipSpace(json, ref index);
        if (index < json.Length && json[index] == '}')
        {
            index++;
            return table;
        }
        while (ok)
        {
            SkipSpace(json, ref index);
            if (index >= json.Length || json[index] != '"')
            {
                ok = false;
                break;
            }
            string key = ParseString(json, ref index, ref ok);
            SkipSpace(json, ref index);
            if (!ok || index >= json.Length || json[index] != ':')
            {
                ok = false;
                break;
            }
            index++;
            table[key] = ParseValue(json, ref index, ref ok);
            SkipSpace(json, ref index);
            if (index < json.Length && json[index] == ',')
            {
                index++;
                continue;
            }
            if (index < json.Length && json[index] == '}')
            {
                index++;
                break;
            }
            // Anything other than ',' or '}' after a value ends the loop, because the while
            // condition sees ok as false.
            ok = false;
        }
        return table;
    }

    /// <summary>
    /// An empty array is handled up front. In "[1,]" the ']' reaches ParseValue as a value and
    /// fails the literal check.
    /// </summary>
    static ArrayList ParseArray(string json, ref int index, ref bool ok)
    {
        ArrayList list = new ArrayList();
        index++;
        SkipSpace(json, ref index);
        if (index < json.Length && json[index] == ']')
        {
            index++;
            return list;
        }
        while (ok)
        {
            // An element is added even when its parse failed; ok being false still makes
            // jsonDecode return null.
            list.Add(ParseValue(json, ref index, ref ok));
            SkipSpace(json, ref index);
            if (index < json.Length && json[index] == ',')
            {
                index++;
                continue;
            }
            if (index < json.Length && json[index] == ']')
            {
                index++;
                break;
            }
            ok = false;
        }
        return list;
    }

    /// <summary>
    /// Called with index on the opening quote and leaves index just past the closing one. An
    /// escaped quote, backslash or slash falls to the default branch and appends that character.
    /// Any other unknown escape, such as \q, also yields the bare letter. A string with no closing
    /// quote fails.
    /// </summary>
    static string ParseString(string json, ref int index, ref bool ok)
    {
        StringBuilder builder = new StringBuilder();
        index++;
        while (index < json.Length)
        {
            char c = json[index++];
            if (c == '"')
            {
                return builder.ToString();
            }
            if (c != '\\')
            {
                builder.Append(c);
                continue;
            }
            if (index >= json.Length)
            {
                break;
            }
            char e = json[index++];
            switch (e)
            {
                case 'b': builder.Append('\b'); break;
                case 'f': builder.Append('\f'); break;
                case 'n': builder.Append('\n'); break;
                case 'r': builder.Append('\r'); break;
                case 't': builder.Append('\t'); break;
                case 'u':
                    int code;
                    if (index + 4 > json.Length || !int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                    {
                        ok = false;
                        return null;
                    }
                    builder.Append((char)code);
                    index += 4;
                    break;
                default: builder.Append(e); break;
            }
        }
        ok = false;
        return null;
    }

    /// <summary>
    /// Scans greedily over every character that can appear in a number, then parses the whole run.
    /// A run like "1-2" is consumed but fails to parse, which leaves number at 0 with ok false.
    /// Every number comes back as a boxed double, even "42", so callers have to convert.
    /// </summary>
    static object ParseNumber(string json, ref int index, ref bool ok)
    {
        int start = index;
        while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0)
        {
            index++;
        }
        double number;
        if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            ok = false;
        }
        return number;
    }

    /// <summary>
    /// The order of the checks matters. A string is IConvertible, so it must be caught first.
    /// Testing bool before IConvertible writes true, where Convert would write True. IDictionary
    /// comes before IList. char and DateTime skip the number branch and are quoted by the last
    /// branch.
    /// </summary>
    static bool WriteValue(object value, StringBuilder builder)
    {
        if (value == null)
        {
            builder.Append("null");
        }
        else if (value is string)
        {
            WriteString((string)value, builder);
        }
        else if (value is bool)
        {
            builder.Append((bool)value ? "true" : "false");
        }
        else if (value is IDictionary)
        {
            IDictionary table = (IDictionary)value;
            builder.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in table)
            {
                if (!first)
                {
                    builder.Append(',');
                }
                first = false;
                // Keys are written with ToString, so an int key 5 becomes "5" and decodes back as
                // a string.
                WriteString(entry.Key.ToString(), builder);
                builder.Append(':');
                if (!WriteValue(entry.Value, builder))
                {
                    return false;
                }
            }
            builder.Append('}');
        }
        else if (value is IList)
        {
            builder.Append('[');
            bool first = true;
            foreach (object item in (IList)value)
            {
                if (!first)
                {
                    builder.Append(',');
                }
                first = false;
                if (!WriteValue(item, builder))
                {
                    return false;
                }
            }
            builder.Append(']');
        }
        else if (value is IConvertible && !(value is char) && !(value is DateTime))
        {
            // The invariant culture writes 1.5 as 1.5 in every locale, not 1,5.
            builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        else
        {
            WriteString(value.ToString(), builder);
        }
        return true;
    }

    static void WriteString(string text, StringBuilder builder)
    {
        builder.Append('"');
        foreach (char c in text)
        {
            switch (c)
            {
                case '"': builder.Append("\\\""); break;
                case '\\': builder.Append("\\\\"); break;
                case '\n': builder.Append("\\n"); break;
                case '\r': builder.Append("\\r"); break;
                case '\t': builder.Append("\\t"); break;
                default:
                    if (c < ' ' || c > '~')
                    {
                        builder.Append("\\u").Append(((int)c).ToString("x4"));
                    }
                    else
                    {
                        builder.Append(c);
                    }
                    break;
            }
        }
        builder.Append('"');
    }
}
