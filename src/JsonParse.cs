/*
 * Reads JSON into plain .NET containers and writes such containers back, on top of LitJson's
 * streaming reader and writer. DeserializeObject walks the tokens with ReadValue, which builds
 * dictionaries, lists, longs and doubles. When the result is not already the requested type, it
 * hands the text to LitJson's mapper. SerializeObject passes values to WriteValue, which recurses
 * into dictionaries and other enumerables.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

/// <summary>
/// JSON of the configs and saves: objects read as Dictionary&lt;string, object&gt;, arrays as
/// List&lt;object&gt;, numbers as long or double.
/// </summary>
public static class JsonParse
{
    /// <summary>
    /// Default for null or empty text; throws JsonException on text that is not JSON.
    /// </summary>
    public static T DeserializeObject<T>(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return default(T);
        }
        JsonReader reader = new JsonReader(json);
        // Moves the reader onto the first token, so ReadValue starts on it.
        reader.Read();
        object value = ReadValue(reader);
        if (value is T)
        {
            return (T)value;
        }
        // When the generic tree is not a T, such as a config class, the text is parsed a second
        // time by JsonMapper straight into T.
        return JsonMapper.ToObject<T>(json);
    }

    public static string SerializeObject(object value)
    {
        JsonWriter writer = new JsonWriter();
        // Strings are enumerable as chars, so they are excluded here, or they would be written as
        // arrays.
        if (value is IEnumerable && !(value is string))
        {
            WriteValue(writer, value);
            return writer.ToString();
        }
        // The writer takes plain values only inside an array: write [value] and drop the brackets.
        writer.WriteArrayStart();
        WriteValue(writer, value);
        writer.WriteArrayEnd();
        string text = writer.ToString();
        // A plain value such as 5 is written as "[5]", and Substring(1, length - 2) leaves "5".
        return text.Substring(1, text.Length - 2);
    }

    private static object ReadValue(JsonReader reader)
    {
        switch (reader.Token)
        {
            case JsonToken.ObjectStart:
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Read returns false at the end of the input, which also ends the loop; inside an
                // object, each pass starts on a property name.
                while (reader.Read() && reader.Token != JsonToken.ObjectEnd)
                {
                    string key = (string)reader.Value;
                    // Steps from the property name to its value.
                    reader.Read();
                    dict[key] = ReadValue(reader);
                }
                return dict;
            case JsonToken.ArrayStart:
                List<object> list = new List<object>();
                while (reader.Read() && reader.Token != JsonToken.ArrayEnd)
                {
                    list.Add(ReadValue(reader));
                }
                return list;
            case JsonToken.Int:
                // Small integers arrive boxed as int; unboxing and then widening gives the same
                // long type that Long tokens give, so callers only ever see long.
                return (long)(int)reader.Value;
            case JsonToken.Long:
                return (long)reader.Value;
            case JsonToken.Double:
                return (double)reader.Value;
            case JsonToken.Null:
                return null;
            default:
                // Strings and booleans come through as the reader's own value.
                return reader.Value;
        }
    }

    private static void WriteValue(JsonWriter writer, object value)
    {
        switch (value)
        {
            case null:
                writer.Write(null);
                break;
            case string s:
                writer.Write(s);
                break;
            case bool b:
                writer.Write(b);
                break;
            // Integer types and enums are written as Int64, so an enum is stored as its number.
            case int or short or byte or long or uint or System.Enum:
                writer.Write(System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                break;
            case float f:
                // A float goes through its shortest invariant text before becoming a double, so
                // 0.1f is written as 0.1 and not as the widened 0.10000000149011612.
                writer.Write(double.Parse(f.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                break;
            case double d:
                writer.Write(d);
                break;
            // Dictionaries must be matched before IEnumerable, because IDictionary is enumerable
            // too; keys are written as invariant strings, so an int key 3 becomes "3".
            case IDictionary dictionary:
                writer.WriteObjectStart();
                foreach (DictionaryEntry entry in dictionary)
                {
                    writer.WritePropertyName(System.Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    WriteValue(writer, entry.Value);
                }
                writer.WriteObjectEnd();
                break;
            case IEnumerable enumerable:
                writer.WriteArrayStart();
                foreach (object item in enumerable)
                {
                    WriteValue(writer, item);
                }
                writer.WriteArrayEnd();
                break;
            default:
                // Any other object is written as its invariant string form.
                writer.Write(System.Convert.ToString(value, CultureInfo.InvariantCulture));
                break;
        }
    }
}
