// Stand-in for the GameSparks client SDK core (GameSparks.Core): GS, the GSData family, typed
// requests/responses, and the one TCP connection (one JSON object a line) to the backend stand-in
// at HOKM_GS. Replies and pushed messages are handed to the engine's main loop (Engine.Post).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using GameSparks.Api.Messages;
using UnityEngine;

namespace GameSparks.Core
{
    [Serializable]
    public class GameSparksSettings
    {
        public static bool PreviewBuild { get; set; } = true;
    }

    public class GSData
    {
        readonly IDictionary<string, object> data;
        public GSData() : this(null) { }
        public GSData(IDictionary<string, object> data) { this.data = data ?? new Dictionary<string, object>(); }
        public IDictionary<string, object> BaseData => data;
        public bool ContainsKey(string key) => data.ContainsKey(key);
        object Get(string key) => data.TryGetValue(key, out var v) ? v : null;
        static bool IsNumber(object v) => v is long || v is int || v is double || v is float || v is uint || v is short;
        public string GetString(string key) => Get(key) as string;
        public long? GetNumber(string key) { var v = Get(key); return IsNumber(v) ? Convert.ToInt64(v) : null; }
        public int? GetInt(string key) { var v = Get(key); return IsNumber(v) ? Convert.ToInt32(v) : null; }
        public bool? GetBoolean(string key) => Get(key) as bool?;
        public GSData GetObject(string key) => Wrap(Get(key));
        public List<GSData> GetObjectList(string key) => Get(key) is IList l ? l.Cast<object>().Select(Wrap).ToList() : null;
        public string JSON => GSJson.Write(data);
        public override string ToString() => JSON;
        static GSData Wrap(object v) => v is GSData g ? g : v is IDictionary<string, object> m ? new GSData(m) : null;
    }

    public class GSObject : GSData
    {
        public GSObject() { }
        public GSObject(IDictionary<string, object> data) : base(data) { }
    }

    public class GSRequestData : GSData
    {
        GSRequestData Put(string key, object value) { BaseData[key] = value; return this; }
        public GSRequestData AddString(string key, string value) => Put(key, value);
        public GSRequestData AddNumber(string key, long value) => Put(key, value);
        public GSRequestData AddNumber(string key, double value) => Put(key, value);
        public GSRequestData AddBoolean(string key, bool value) => Put(key, value);
        public GSRequestData AddStringList(string key, List<string> value) => Put(key, value?.Cast<object>().ToList());
        public GSRequestData AddObject(string key, GSData value) => Put(key, value?.BaseData);
    }

    public class GSEnumerable<T> : IEnumerable<T>
    {
        readonly List<T> items;
        public GSEnumerable(IEnumerable<GSData> data, Func<GSData, T> factory) { items = (data ?? Enumerable.Empty<GSData>()).Select(factory).ToList(); }
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GSTypedResponse
    {
        protected GSData response;
        public GSTypedResponse(GSData data) { response = data ?? new GSData(); }
        public bool HasErrors => response.ContainsKey("error");
        public GSData Errors => response.GetObject("error");
        public string JSONString => response.JSON;
        public GSData ScriptData => response.GetObject("scriptData");
        public IDictionary<string, object> BaseData => response.BaseData;
    }

    public abstract class GSTypedRequest<TRequest, TResponse> where TResponse : GSTypedResponse
    {
        protected GSRequestData request = new GSRequestData();
        protected GSTypedRequest(string requestType) { request.AddString("@class", "." + requestType); }
        protected abstract GSTypedResponse BuildResponse(GSObject response);
        public void Send(Action<TResponse> callback) => GS.Send(request, reply => callback?.Invoke((TResponse)BuildResponse(reply)));
    }

    /// <summary>JSON text to/from plain values: objects are Dictionary, arrays List, integral numbers long, others double.</summary>
    internal static class GSJson
    {
        static readonly JsonWriterOptions Options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static Dictionary<string, object> Parse(string text)
        {
            using var doc = JsonDocument.Parse(text);
            return FromElement(doc.RootElement) as Dictionary<string, object>;
        }

        static object FromElement(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => FromElement(p.Value)),
            JsonValueKind.Array => e.EnumerateArray().Select(FromElement).ToList(),
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.TryGetInt64(out var l) ? l : e.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            _ => null,
        };

        public static string Write(object value)
        {
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, Options)) Write(w, value);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case GSData d: Write(w, d.BaseData); break;
                case IDictionary<string, object> m:
                    w.WriteStartObject();
                    foreach (var kv in m) { w.WritePropertyName(kv.Key); Write(w, kv.Value); }
                    w.WriteEndObject(); break;
                case IEnumerable e:
                    w.WriteStartArray();
                    foreach (var x in e) Write(w, x);
                    w.WriteEndArray(); break;
                case double or float or decimal: w.WriteNumberValue(Convert.ToDouble(v)); break;
                default: w.WriteNumberValue(Convert.ToInt64(v)); break;
            }
        }
    }

    public static class GS
    {
        public static event Action<bool> GameSparksAvailable;
        static readonly object gate = new object();
        static readonly ConcurrentDictionary<string, Action<GSObject>> pending = new ConcurrentDictionary<string, Action<GSObject>>();
        static volatile TcpClient tcp;
        static StreamWriter writer;
        static bool connecting;
        static long nextId;
        internal static object Owner;

        public static bool Available => tcp != null;

        static void Raise(bool available) => Engine.Post(() => GameSparksAvailable?.Invoke(available));

        /// <summary>Opens the connection to HOKM_GS in the background; GameSparksAvailable follows on the main loop.</summary>
        internal static void Connect(object owner)
        {
            lock (gate)
            {
                if (tcp != null) { Raise(true); return; }
                if (connecting) return;
                connecting = true; Owner = owner;
            }
            new Thread(() =>
            {
                var hostPort = Environment.GetEnvironmentVariable("HOKM_GS");
                if (string.IsNullOrEmpty(hostPort)) hostPort = "127.0.0.1:7380";
                int colon = hostPort.LastIndexOf(':');
                var client = new TcpClient();
                // Opens a plain TCP socket with no handshake. The SDK instead connects to the
                // GameSparks service by WebSocket and must answer a nonce signed with the app's
                // secret before GameSparksAvailable turns true.
                try { client.Connect(hostPort.Substring(0, colon), int.Parse(hostPort.Substring(colon + 1))); }
                catch { client.Dispose(); lock (gate) { if (Owner != owner) return; connecting = false; } Raise(false); return; }
                var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                lock (gate)
                {
                    // A connection asked for by a platform that has gone since is not taken up.
                    if (Owner != owner) { client.Dispose(); return; }
                    writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true }; tcp = client; connecting = false;
                }
                Raise(true);
                Read(client, reader);
            }) { IsBackground = true, Name = "GS reader" }.Start();
        }

        static void Read(TcpClient client, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Dictionary<string, object> msg;
                    try { msg = GSJson.Parse(line); } catch (JsonException) { continue; }
                    if (msg == null) continue;
                    var data = new GSObject(msg);
                    if (msg.TryGetValue("requestId", out var id) && id != null && pending.TryRemove(id.ToString(), out var cb))
                    { Engine.Post(() => cb(data)); continue; }
                    // Pushed lines with any other @class are dropped here. The SDK has a message
                    // class with its own Listener for each kind the service pushes, such as
                    // challenge and achievement messages.
                    switch (data.GetString("@class"))
                    {
                        case ".ScriptMessage": Engine.Post(() => ScriptMessage.Listener?.Invoke(new ScriptMessage(data))); break;
                        case ".TeamChatMessage": Engine.Post(() => TeamChatMessage.Listener?.Invoke(new TeamChatMessage(data))); break;
                        case ".MatchFoundMessage": Engine.Post(() => MatchFoundMessage.Listener?.Invoke(new MatchFoundMessage(data))); break;
                    }
                }
            }
            catch (Exception) { }
            Drop(client);
        }

        static void Drop(TcpClient client)
        {
            lock (gate) { if (tcp != client) return; tcp = null; writer = null; }
            client.Dispose();
            foreach (var id in pending.Keys.ToList())
                if (pending.TryRemove(id, out var cb)) Engine.Post(() => cb(ErrorReply(id, "NOTCONNECTED")));
            Raise(false);
        }

        public static void Disconnect()
        {
            lock (gate) { connecting = false; Owner = null; }
            var client = tcp;
            if (client != null) Drop(client);
        }

        static GSObject ErrorReply(string requestId, string why) => new GSObject(new Dictionary<string, object>
        {
            ["requestId"] = requestId,
            ["error"] = new Dictionary<string, object> { ["connection"] = why },
        });

        /// <summary>Writes the request as one line; the reply (or an error when not connected) reaches onReply on the main loop.</summary>
        internal static void Send(GSRequestData request, Action<GSObject> onReply)
        {
            var id = Interlocked.Increment(ref nextId).ToString();
            var body = new Dictionary<string, object>(request.BaseData) { ["requestId"] = id };
            pending[id] = onReply;
            lock (gate)
            {
                try { if (writer != null) { writer.WriteLine(GSJson.Write(body)); return; } }
                catch (Exception) { }
            }
            if (pending.TryRemove(id, out var cb)) Engine.Post(() => cb(ErrorReply(id, "NOTCONNECTED")));
        }
    }
}
