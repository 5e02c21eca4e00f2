// Stand-in for the game server's wire protocol (request sig, response hash, form parsing, JSON): the real server can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GameServer;

public static class Protocol
{
    public const string RequestSalt = "REQUEST_SALT_PLACEHOLDER";
    public const string ResponseSalt = "RESPONSE_SALT_PLACEHOLDER";

    public static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();

    /// <summary>The client's sig: md5(salt + key=value for every field but sig and binary, keys in ordinal order).</summary>
    public static string Sign(IDictionary<string, string> form)
    {
        var sb = new StringBuilder(RequestSalt);
        foreach (var k in form.Keys.Where(k => k != "sig" && k != "binary").OrderBy(k => k, StringComparer.Ordinal))
            sb.Append(k).Append('=').Append(form[k]);
        return Md5(sb.ToString());
    }

    public static bool Verify(IDictionary<string, string> form) => form.TryGetValue("sig", out var s) && s == Sign(form);

    /// <summary>The response body: md5(json + salt) followed by the json.</summary>
    public static string Wrap(string json) => Md5(json + ResponseSalt) + json;

    public static Dictionary<string, string> ParseUrlEncoded(string body)
    {
        var r = new Dictionary<string, string>();
        foreach (var part in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = part.IndexOf('=');
            string k = i < 0 ? part : part[..i], v = i < 0 ? "" : part[(i + 1)..];
            r[Unescape(k)] = Unescape(v);
        }
        return r;
    }

    static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

    /// <summary>multipart/form-data: text parts become fields (UTF-8); a part with a filename is the binary.</summary>
    public static Dictionary<string, string> ParseMultipart(byte[] body, string boundary, out byte[] binary)
    {
        binary = null;
        var r = new Dictionary<string, string>();
        byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
        int pos = IndexOf(body, delim, 0);
        while (pos >= 0)
        {
            int start = pos + delim.Length;
            if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
            start += 2; // CRLF
            int next = IndexOf(body, delim, start);
            if (next < 0) break;
            int headEnd = IndexOf(body, "\r\n\r\n"u8.ToArray(), start);
            if (headEnd < 0 || headEnd > next) break;
            string head = Encoding.UTF8.GetString(body, start, headEnd - start);
            int dataStart = headEnd + 4, dataLen = Math.Max(0, next - 2 - dataStart);
            string name = HeaderParam(head, "name"), file = HeaderParam(head, "filename");
            if (name != null)
            {
                if (file != null || name == "binary") { binary = body.AsSpan(dataStart, dataLen).ToArray(); r[name] = ""; }
                else r[name] = Encoding.UTF8.GetString(body, dataStart, dataLen);
            }
            pos = next;
        }
        if (binary != null) r.Remove("binary");
        return r;
    }

    static string HeaderParam(string head, string p)
    {
        foreach (var piece in head.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var t = piece.Trim();
            if (t.StartsWith(p + "=", StringComparison.OrdinalIgnoreCase)) return t[(p.Length + 1)..].Trim('"');
        }
        return null;
    }

    static int IndexOf(byte[] hay, byte[] needle, int from)
    {
        int i = hay.AsSpan(from).IndexOf(needle);
        return i < 0 ? -1 : i + from;
    }
}

/// <summary>JSON as plain data: Dictionary&lt;string,object&gt;, List&lt;object&gt;, string, long, double, bool, null.</summary>
public static class Json
{
    static readonly CultureInfo CI = CultureInfo.InvariantCulture;

    public static string Write(object o) { var sb = new StringBuilder(); W(sb, o); return sb.ToString(); }

    static void W(StringBuilder sb, object o)
    {
        switch (o)
        {
            case null: sb.Append("null"); break;
            case string s: Str(sb, s); break;
            case bool b: sb.Append(b ? "true" : "false"); break;
            case int or long or short or byte or uint: sb.Append(Convert.ToInt64(o).ToString(CI)); break;
            case double or float:
                double d = Convert.ToDouble(o);
                sb.Append(double.IsFinite(d) ? d.ToString("R", CI) : "0"); break;
            case IDictionary<string, object> m:
                sb.Append('{');
                bool first = true;
                foreach (var kv in m)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Str(sb, kv.Key); sb.Append(':'); W(sb, kv.Value);
                }
                sb.Append('}'); break;
            case IEnumerable e:
                sb.Append('[');
                bool f = true;
                foreach (var x in e) { if (!f) sb.Append(','); f = false; W(sb, x); }
                sb.Append(']'); break;
            default: Str(sb, o.ToString()); break;
        }
    }

    static void Str(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }

    public static object Parse(string s)
    {
        using var doc = JsonDocument.Parse(s);
        return Conv(doc.RootElement);
    }

    static object Conv(JsonElement e) => e.ValueKind switch
    {
        JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Conv(p.Value)),
        JsonValueKind.Array => e.EnumerateArray().Select(Conv).ToList(),
        JsonValueKind.String => e.GetString(),
        JsonValueKind.Number => e.TryGetInt64(out var l) ? l : e.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null,
    };
}
