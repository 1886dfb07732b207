// Stand-in for the GameSparks backend (cloud service + the game's cloud code) and for the web
// endpoints that WWW reaches: everything in memory. Requests come one JSON object a line over TCP
// (HOKM_GS); replies carry the same requestId; messages are pushed the same way. The web part
// (HOKM_WEB) answers /apps/status with AppStatus and /<id>/picture with a blank PNG;
// a path with no id, or any other, is not found.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using GameSparks.Core;

namespace GameSparksServer
{
    /// <summary>
    /// Accounts, boards, queues and matches live only in these fields, so they are gone when the
    /// process ends, unlike the hosted service, which keeps players and leaderboards.
    /// </summary>
    public sealed class BackendServer : IDisposable
    {
        sealed class Account
        {
            public string Id = Guid.NewGuid().ToString("N").Substring(0, 24), UserName, Password, DisplayName, FbId;
            public long Coins;
            public readonly Dictionary<string, object> Data = new Dictionary<string, object>
            {
                ["playerEP"] = 0L, ["playerLevel"] = 1L, ["playerStars"] = 0L, ["playerPlay"] = 0L, ["playerWin"] = 0L, ["playerLoss"] = 0L,
                ["playerBGID"] = new List<long> { 0 }, ["playerCardID"] = new List<long> { 0 }, ["playerSoundID"] = new List<long> { 0 },
                ["playerCBGID"] = 0L, ["playerCCardID"] = 0L, ["playerCSoundID"] = 0L,
            };
        }
        sealed class Session { public TcpClient Tcp; public StreamWriter Out; public Account Acc; }
        sealed class Match { public string Id, ShortCode; public List<Account> Players; }

        readonly string gsHostPort, webBaseUrl;
        readonly object gate = new object();
        readonly List<Account> accounts = new List<Account>();
        readonly List<Session> sessions = new List<Session>();
        readonly Dictionary<string, Dictionary<Account, long>> boards = new Dictionary<string, Dictionary<Account, long>>();
        readonly Dictionary<string, List<Session>> waiting = new Dictionary<string, List<Session>>();
        readonly Dictionary<string, Match> matches = new Dictionary<string, Match>();
        TcpListener listener;
        HttpListener web;

        public BackendServer(string gsHostPort, string webBaseUrl) { this.gsHostPort = gsHostPort; this.webBaseUrl = webBaseUrl; }
        public int StartingCoins { get; set; } = 1000;
        public string AppStatus { get; set; } = "1";
        int notFound;
        /// <summary>How many web requests were answered "not found" (a picture with no id, say).</summary>
        public int NotFound => Volatile.Read(ref notFound);

        public void Start()
        {
            int colon = gsHostPort.LastIndexOf(':');
            var host = gsHostPort.Substring(0, colon);
            listener = new TcpListener(IPAddress.TryParse(host, out var ip) ? ip : Dns.GetHostAddresses(host)[0], int.Parse(gsHostPort.Substring(colon + 1)));
            listener.Start();
            web = new HttpListener();
            web.Prefixes.Add(webBaseUrl.TrimEnd('/') + "/");
            web.Start();
            Background(Accept);
            Background(ServeWeb);
        }

        public void Dispose()
        {
            try { listener?.Stop(); } catch (Exception) { }
            try { web?.Close(); } catch (Exception) { }
            lock (gate) foreach (var s in sessions.ToList()) s.Tcp.Dispose();
        }

        public static void Run()
        {
            string Env(string name, string fallback) { var v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? fallback : v; }
            string gs = Env("HOKM_GS", "127.0.0.1:7380"), webUrl = Env("HOKM_WEB", "http://127.0.0.1:7381");
            new BackendServer(gs, webUrl).Start();
            Console.WriteLine($"GameSparks stand-in listening: requests on {gs} (TCP), web on {webUrl}");
            Thread.Sleep(Timeout.Infinite);
        }

        static void Background(ThreadStart run) => new Thread(run) { IsBackground = true }.Start();

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                client.SendTimeout = 5000;
                Background(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            var s = new Session { Tcp = client, Out = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true } };
            lock (gate) sessions.Add(s);
            try
            {
                var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Dictionary<string, object> request;
                    try { request = GSJson.Parse(line); } catch (JsonException) { continue; }
                    if (request == null) continue;
                    lock (gate)
                    {
                        var push = new List<(Session, object)>();
                        var reply = Handle(s, new GSData(request), push);
                        Write(s, reply);
                        foreach (var (to, message) in push) Write(to, message);
                    }
                }
            }
            catch (Exception) { }
            lock (gate) { sessions.Remove(s); foreach (var queue in waiting.Values) queue.Remove(s); }
            client.Dispose();
        }

        static void Write(Session s, object message)
        {
            try { s.Out.WriteLine(GSJson.Write(message)); } catch (Exception) { s.Tcp.Dispose(); }
        }

        static Dictionary<string, object> Error(string key, string value) => new Dictionary<string, object> { [key] = value };
        static Dictionary<string, object> Ext(Account a) => a.FbId == null ? new Dictionary<string, object>() : new Dictionary<string, object> { ["FB"] = a.FbId };
        static Dictionary<string, object> Player(Account a) => new Dictionary<string, object> { ["id"] = a.Id, ["displayName"] = a.DisplayName, ["externalIds"] = Ext(a) };
        bool Online(Account a) => sessions.Any(s => s.Acc == a);
        IEnumerable<Session> SessionsOf(IEnumerable<Account> players) => sessions.Where(s => s.Acc != null && players.Contains(s.Acc)).ToList();

        Dictionary<string, object> Handle(Session s, GSData q, List<(Session, object)> push)
        {
            var cls = q.GetString("@class") ?? "";
            var reply = new Dictionary<string, object>
            {
                ["@class"] = cls.EndsWith("Request") ? cls.Substring(0, cls.Length - 7) + "Response" : cls,
                ["requestId"] = q.BaseData.TryGetValue("requestId", out var id) ? id : null,
            };
            var error = Dispatch(s, cls, q, reply, push);
            if (error != null) { reply.Remove("scriptData"); reply["error"] = error; }
            return reply;
        }

        Account NewAccount(string displayName)
        {
            var a = new Account { DisplayName = displayName, Coins = StartingCoins };
            accounts.Add(a);
            return a;
        }

        static Dictionary<string, object> Login(Session s, Account a, Dictionary<string, object> r, bool isNew)
        {
            s.Acc = a;
            r["userId"] = a.Id; r["displayName"] = a.DisplayName; r["newPlayer"] = isNew;
            return null;
        }

        Dictionary<string, object> Dispatch(Session s, string cls, GSData q, Dictionary<string, object> r, List<(Session, object)> push)
        {
            switch (cls)
            {
                case ".RegistrationRequest":
                {
                    var user = q.GetString("userName");
                    if (string.IsNullOrEmpty(user)) return Error("USERNAME", "REQUIRED");
                    if (accounts.Any(a => a.UserName == user)) return Error("USERNAME", "TAKEN");
                    var acc = NewAccount(string.IsNullOrEmpty(q.GetString("displayName")) ? user : q.GetString("displayName"));
                    acc.UserName = user; acc.Password = q.GetString("password") ?? "";
                    return Login(s, acc, r, true);
                }
                case ".AuthenticationRequest":
                {
                    var acc = accounts.FirstOrDefault(a => a.UserName != null && a.UserName == q.GetString("userName") && a.Password == (q.GetString("password") ?? ""));
                    return acc == null ? Error("DETAILS", "UNRECOGNISED") : Login(s, acc, r, false);
                }
                case ".FacebookConnectRequest":
                {
                    var token = (q.GetString("accessToken") ?? "").Split(':', 3);   // "fb-token:<id>:<name>" from the Facebook stand-in
                    // The token is never checked with Facebook: any text of this shape logs in,
                    // and the id and name are taken from the token itself.
                    if (token.Length != 3 || token[0] != "fb-token" || token[1] == "") return Error("accessToken", "INVALID");
                    var acc = accounts.FirstOrDefault(a => a.FbId == token[1]);
                    if (acc != null) return Login(s, acc, r, false);
                    acc = NewAccount(token[2]);
                    acc.FbId = token[1];
                    return Login(s, acc, r, true);
                }
            }
            var me = s.Acc;
            if (me == null) return Error("authentication", "NOTAUTHORIZED");
            switch (cls)
            {
                case ".AccountDetailsRequest":
                    r["userId"] = me.Id; r["displayName"] = me.DisplayName; r["currency1"] = me.Coins; r["externalIds"] = Ext(me);
                    return null;
                case ".LogEventRequest":
                    return LogEvent(me, q, r);
                case ".LeaderboardDataRequest":
                case ".AroundMeLeaderboardRequest":
                {
                    var code = q.GetString("leaderboardShortCode") ?? "";
                    var ranked = Ranked(code);
                    int n = (int)(q.GetNumber("entryCount") ?? ranked.Count), start = 0;
                    if (cls == ".AroundMeLeaderboardRequest")
                        start = Math.Max(0, Math.Min(ranked.FindIndex(e => (string)e["userId"] == me.Id) - n / 2, ranked.Count - n));
                    r["leaderboardShortCode"] = code;
                    r["data"] = ranked.Skip(start).Take(n).ToList();
                    return null;
                }
                // Every other account counts as a friend, online or not, whereas the real service
                // lists only the player's social friends who play the game.
                case ".ListGameFriendsRequest":
                    r["friends"] = accounts.Where(a => a != me).Select(a => { var p = Player(a); p["online"] = Online(a); return p; }).ToList();
                    return null;
                // The message goes to every logged-in session, the sender's own included, whatever
                // teamId says, whereas the real service sends team chat only to that team's
                // members.
                case ".SendTeamChatMessageRequest":
                {
                    var message = new Dictionary<string, object>
                    {
                        ["@class"] = ".TeamChatMessage", ["messageId"] = Guid.NewGuid().ToString("N"), ["message"] = q.GetString("message"),
                        ["fromId"] = me.Id, ["who"] = me.DisplayName, ["teamId"] = q.GetString("teamId"), ["teamType"] = q.GetString("teamType"),
                    };
                    foreach (var to in sessions.Where(x => x.Acc != null)) push.Add((to, message));
                    return null;
                }
                // Any non-empty short code opens a queue, and players are grouped by arrival,
                // three at a time, with skill ignored; the real service matches only on short
                // codes configured for the game, using their player counts and skill rules.
                // Example: when a third distinct account queues on a code, the three get a match
                // and that queue is left empty.
                case ".MatchmakingRequest":
                {
                    var code = q.GetString("matchShortCode");
                    if (string.IsNullOrEmpty(code)) return Error("matchShortCode", "REQUIRED");
                    if (!waiting.TryGetValue(code, out var queue)) waiting[code] = queue = new List<Session>();
                    if (!queue.Any(x => x.Acc == me)) queue.Add(s);
                    if (queue.Count < 3) return null;
                    var group = queue.Take(3).ToList();
                    queue.RemoveRange(0, 3);
                    var match = new Match { Id = Guid.NewGuid().ToString("N").Substring(0, 24), ShortCode = code, Players = group.Select(x => x.Acc).ToList() };
                    matches[match.Id] = match;
                    // Unlike the real message, this one carries no real-time host, port or access
                    // token; peer ids run from 1 to 3 in queue order.
                    var found = new Dictionary<string, object>
                    {
                        ["@class"] = ".MatchFoundMessage", ["messageId"] = Guid.NewGuid().ToString("N"), ["matchId"] = match.Id, ["matchShortCode"] = code,
                        ["participants"] = match.Players.Select((a, i) => { var p = Player(a); p["peerId"] = (long)(i + 1); return p; }).ToList(),
                    };
                    foreach (var to in group) push.Add((to, found));
                    return null;
                }
                case ".MatchDetailsRequest":
                {
                    if (!matches.TryGetValue(q.GetString("matchId") ?? "", out var match) || !match.Players.Contains(me)) return Error("matchId", "NOT_FOUND");
                    r["matchId"] = match.Id; r["matchShortCode"] = match.ShortCode; r["matchData"] = new Dictionary<string, object>();
                    r["opponents"] = match.Players.Where(a => a != me).Select(Player).ToList();
                    return null;
                }
                // challengeInstanceId here names a match made by matchmaking, not a challenge as
                // on the real service, and the event is relayed as a ScriptMessage to every
                // logged-in session of that match's players, the sender's included.
                case ".LogChallengeEventRequest":
                {
                    var matchId = q.GetString("challengeInstanceId") ?? "";
                    if (!matches.TryGetValue(matchId, out var match) || !match.Players.Contains(me)) return Error("challengeInstanceId", "INVALID");
                    var data = q.BaseData.Where(kv => kv.Key is not ("@class" or "requestId" or "eventKey" or "challengeInstanceId"))
                        .ToDictionary(kv => kv.Key, kv => kv.Value);
                    data["playerId"] = me.Id;
                    var message = new Dictionary<string, object>
                    {
                        ["@class"] = ".ScriptMessage", ["messageId"] = Guid.NewGuid().ToString("N"), ["extCode"] = q.GetString("eventKey"), ["data"] = data,
                    };
                    foreach (var to in SessionsOf(match.Players)) push.Add((to, message));
                    r["challengeInstanceId"] = matchId;
                    return null;
                }
            }
            return Error("@class", "UNKNOWN");
        }

        Dictionary<string, object> LogEvent(Account me, GSData q, Dictionary<string, object> r)
        {
            var key = q.GetString("eventKey") ?? "";
            var scriptData = new Dictionary<string, object>();
            r["scriptData"] = scriptData;
            string need = key switch
            {
                "payBGID" or "payCardID" or "paySoundID" or "SetBGID" or "SetCardID" or "SetSoundID" => "ID",
                "PayCoins" or "DeductCoins" => "num",
                "WP" or "MP" or "GP" => "Point",
                _ => null,
            };
            if (need != null && q.GetNumber(need) == null) return Error(need, "REQUIRED");
            long value = need == null ? 0 : q.GetNumber(need).Value;
            switch (key)
            {
                case "loadPlayerData": scriptData["player_Data"] = me.Data; break;
                case "payBGID": case "payCardID": case "paySoundID":
                    var owned = (List<long>)me.Data["player" + key.Substring(3)];
                    if (!owned.Contains(value)) owned.Add(value);
                    break;
                case "SetBGID": case "SetCardID": case "SetSoundID": me.Data["playerC" + key.Substring(3)] = value; break;
                case "PayCoins": me.Coins += value; break;
                case "DeductCoins":
                    if (me.Coins < value) return Error("currency1", "INSUFFICIENT");
                    me.Coins -= value;
                    break;
                case "WP": case "MP": case "GP":
                    var code = key == "WP" ? "LWP" : key == "MP" ? "LMP" : "LMG";
                    if (!boards.TryGetValue(code, out var board)) boards[code] = board = new Dictionary<Account, long>();
                    board[me] = board.GetValueOrDefault(me) + value;
                    break;
            }
            return null;
        }

        List<Dictionary<string, object>> Ranked(string code)
        {
            if (!boards.TryGetValue(code, out var board)) return new List<Dictionary<string, object>>();
            return board.OrderByDescending(kv => kv.Value).ThenBy(kv => accounts.IndexOf(kv.Key)).Select((kv, i) => new Dictionary<string, object>
            {
                ["rank"] = (long)(i + 1), ["userName"] = kv.Key.DisplayName, ["userId"] = kv.Key.Id, ["externalIds"] = Ext(kv.Key), ["Point"] = kv.Value,
            }).ToList();
        }

        void ServeWeb()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = web.GetContext(); } catch (Exception) { return; }
                try
                {
                    var path = ctx.Request.Url.AbsolutePath;
                    byte[] body;
                    if (path.EndsWith("/apps/status")) { body = Encoding.UTF8.GetBytes(AppStatus ?? ""); ctx.Response.ContentType = "text/plain"; }
                    else if (path.EndsWith("/picture") && path.Trim('/') != "picture") { body = BlankPng.Value; ctx.Response.ContentType = "image/png"; }
                    else { body = Encoding.UTF8.GetBytes("not found"); ctx.Response.StatusCode = 404; Interlocked.Increment(ref notFound); }
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
                catch (Exception) { }
            }
        }

        /// <summary>A 1x1 white PNG, built here: signature, IHDR, zlib-compressed IDAT, IEND.</summary>
        static readonly Lazy<byte[]> BlankPng = new Lazy<byte[]>(() =>
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string type, byte[] data)
            {
                var head = new byte[4];
                BinaryPrimitives.WriteInt32BigEndian(head, data.Length);
                png.Write(head);
                var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
                png.Write(typed);
                uint crc = 0xFFFFFFFF;
                foreach (var b in typed) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
                BinaryPrimitives.WriteUInt32BigEndian(head, ~crc);
                png.Write(head);
            }
            Chunk("IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 2, 0, 0, 0 });
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[] { 0, 255, 255, 255 });
            Chunk("IDAT", pixels.ToArray());
            Chunk("IEND", new byte[0]);
            return png.ToArray();
        });
    }
}
