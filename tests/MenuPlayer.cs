/*
 * Test helpers for the Menu: reading its texts, and a second player as a raw TCP
 * client of the backend stand-in (the GameSparks client is one static connection per process).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using GameSparks.Api.Requests;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public static class MenuPlayer
{
    public static string Suit(string cardID) { return cardID.Split('-')[1]; }

    public static string Text(string name) { return GameObject.Find(name)?.GetComponent<Text>().text; }

    /// <summary>The non-empty enabled texts of an active object and its children, joined by spaces.</summary>
    public static string Texts(string name) { GameObject go = GameObject.Find(name); return go == null ? null : Texts(go.transform); }

    static string Texts(Transform t) { return string.Join(" ", t.GetComponentsInChildren<Text>().Where(x => x.enabled && x.text != "").Select(x => x.text)); }

    /// <summary>The texts of each row under an active object, rows joined by " | ".</summary>
    public static string Rows(string parent) { GameObject list = GameObject.Find(parent); return list == null ? null : string.Join(" | ", list.transform.Cast<Transform>().Select(Texts)); }
}

/// <summary>Another player: a registered account on its own TCP connection, holding the messages pushed to it.</summary>
public sealed class RawClient : IDisposable
{
    readonly TcpClient tcp = new TcpClient();
    readonly StreamWriter writer;
    readonly BlockingCollection<JsonObject> replies = new BlockingCollection<JsonObject>();
    readonly Thread reader;
    public readonly ConcurrentQueue<JsonObject> Messages = new ConcurrentQueue<JsonObject>();

    public RawClient(string name)
    {
        string[] hostPort = Environment.GetEnvironmentVariable("HOKM_GS").Split(':');
        tcp.Connect(hostPort[0], int.Parse(hostPort[1]));
        writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
        StreamReader input = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
        reader = new Thread(() =>
        {
            for (string line; (line = input.ReadLine()) != null;)
            {
                JsonObject message = JsonNode.Parse(line).AsObject();
                if (message.ContainsKey("requestId")) replies.Add(message);
                else Messages.Enqueue(message);
            }
        }) { IsBackground = true };
        reader.Start();
        Request("RegistrationRequest", ("userName", name), ("password", "secret"), ("displayName", name));
    }

    public JsonObject Request(string type, params (string key, JsonNode value)[] fields)
    {
        JsonObject request = new JsonObject { ["@class"] = "." + type, ["requestId"] = Guid.NewGuid().ToString() };
        foreach ((string key, JsonNode value) in fields) request[key] = value;
        writer.WriteLine(request.ToJsonString());
        Assert.True(replies.TryTake(out JsonObject reply, 10000));
        Assert.False(reply.ContainsKey("error"), reply.ToJsonString());
        return reply;
    }

    public List<string> Chat(string field) { return Messages.Where(m => (string)m["@class"] == ".TeamChatMessage").Select(m => (string)m[field]).ToList(); }

    /// <summary>Leaves and waits until the server has closed the session (the account is offline then).</summary>
    public void Dispose()
    {
        tcp.Client.Shutdown(SocketShutdown.Send);
        reader.Join();
        tcp.Dispose();
    }
}
