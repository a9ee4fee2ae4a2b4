// Stand-in for the Reinforcement Design companion application (diamonds-rd.exe), a whole desktop
// application that is not in the repo and that 035's ReinforcementDesignApp starts and drives over
// local TCP. It shows no window: it prints the ready line with its port, sends the one-byte
// handshake, answers every call with an empty value (a "return" packet whose value is null), and,
// having no user of its own, plays back each event the host triggers as the user's action (save,
// help, kill) in the shape the client reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web.Script.Serialization;

static class Program
{
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

    static void Main(string[] args)
    {
        string signal = "";
        foreach (var arg in args)
            if (arg.StartsWith("--signal=")) signal = arg.Substring("--signal=".Length);

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Console.WriteLine(signal + ((IPEndPoint)listener.LocalEndpoint).Port);
        Console.Out.Flush();

        using (var client = listener.AcceptTcpClient())
        {
            var stream = client.GetStream();
            stream.WriteByte(1);
            foreach (var packet in Packets(stream))
            {
                var type = packet["type"] as string;
                var name = packet["name"] as string;
                if (type == "call")
                {
                    Send(stream, new Dictionary<string, object> { { "type", "return" }, { "id", packet["id"] }, { "value", null } });
                }
                else if (type == "event")
                {
                    packet.TryGetValue("argument", out var data);
                    Send(stream, new Dictionary<string, object> { { "type", "event" }, { "name", name }, { "data", data } });
                    if (name == "kill") return;
                }
            }
        }
    }

    static void Send(Stream stream, object packet)
    {
        var bytes = Encoding.UTF8.GetBytes(Json.Serialize(packet));
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
    }

    /// <summary>Splits the byte stream into JSON objects; bytes between objects (the NUL after an event) are skipped.</summary>
    static IEnumerable<Dictionary<string, object>> Packets(Stream stream)
    {
        var text = new StringBuilder();
        int depth = 0, b;
        bool quoted = false, escaped = false;
        var decoder = Encoding.UTF8.GetDecoder();
        var chars = new char[2];
        while ((b = stream.ReadByte()) >= 0)
        {
            int n = decoder.GetChars(new[] { (byte)b }, 0, 1, chars, 0);
            for (int i = 0; i < n; i++)
            {
                char c = chars[i];
                if (depth == 0 && c != '{') continue;
                text.Append(c);
                if (escaped) escaped = false;
                else if (c == '\\') escaped = quoted;
                else if (c == '"') quoted = !quoted;
                else if (!quoted && c == '{') depth++;
                else if (!quoted && c == '}' && --depth == 0)
                {
                    yield return Json.Deserialize<Dictionary<string, object>>(text.ToString());
                    text.Clear();
                }
            }
        }
    }
}
