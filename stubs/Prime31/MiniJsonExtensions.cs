// Stand-in for the MiniJSON helpers shipped with the Prime31 plugins: they can't be had here, so System.Text.Json does the parsing and writing.
using System;
using System.Collections;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>JSON to Hashtable/ArrayList and back. Objects become Hashtable, arrays ArrayList, integral numbers
/// boxed int (long when too big), other numbers double, true/false bool, null null. Bad JSON gives null.</summary>
public static class MiniJsonExtensions
{
    public static Hashtable hashtableFromJson(this string json) { return decode(json) as Hashtable; }

    public static ArrayList arrayListFromJson(this string json) { return decode(json) as ArrayList; }

    public static string toJson(this Hashtable obj) { return encode(obj); }

    static object decode(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { MaxDepth = 512, AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                return read(doc.RootElement);
        }
        catch (JsonException) { return null; }
    }

    static object read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var h = new Hashtable();
                foreach (var p in e.EnumerateObject()) h[p.Name] = read(p.Value);
                return h;
            case JsonValueKind.Array:
                var a = new ArrayList();
                foreach (var v in e.EnumerateArray()) a.Add(read(v));
                return a;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number:
                int i; long l;
                if (e.TryGetInt32(out i)) return i;
                if (e.TryGetInt64(out l)) return l;
                return e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    static string encode(object obj)
    {
        var ms = new MemoryStream();
        using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { MaxDepth = 512, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            write(w, obj);
        return System.Text.Encoding.UTF8.GetString(ms.ToArray());
    }

    static void write(Utf8JsonWriter w, object v)
    {
        if (v == null) { w.WriteNullValue(); return; }
        var d = v as IDictionary;
        if (d != null)
        {
            w.WriteStartObject();
            foreach (DictionaryEntry e in d)
            {
                w.WritePropertyName(e.Key.ToString());
                write(w, e.Value);
            }
            w.WriteEndObject();
            return;
        }
        if (v is string) { w.WriteStringValue((string)v); return; }
        var list = v as IEnumerable;
        if (list != null)
        {
            w.WriteStartArray();
            foreach (var x in list) write(w, x);
            w.WriteEndArray();
            return;
        }
        switch (Type.GetTypeCode(v.GetType()))
        {
            case TypeCode.Boolean: w.WriteBooleanValue((bool)v); return;
            case TypeCode.SByte: case TypeCode.Int16: case TypeCode.Int32: case TypeCode.Int64:
                w.WriteNumberValue(Convert.ToInt64(v)); return;
            case TypeCode.Byte: case TypeCode.UInt16: case TypeCode.UInt32: case TypeCode.UInt64:
                w.WriteNumberValue(Convert.ToUInt64(v)); return;
            case TypeCode.Single: case TypeCode.Double:
                double f = Convert.ToDouble(v);
                if (double.IsNaN(f) || double.IsInfinity(f)) w.WriteNullValue();
                else if (v is float) w.WriteNumberValue((float)v);
                else w.WriteNumberValue(f);
                return;
            case TypeCode.Decimal: w.WriteNumberValue((decimal)v); return;
        }
        w.WriteStringValue(v.ToString());
    }
}
