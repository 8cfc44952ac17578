// Stands in for the Nakama server's data: accounts, JWT sessions, storage, leaderboards, notifications, the game's RPCs (all in memory).
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NakamaServer;

// 出错时回给客户端：HTTP 状态码 + gRPC 码 + 文字
public class StubError : Exception
{
    public readonly int Status;
    public readonly int Code;
    public StubError(int status, int code, string message) : base(message)
    {
        Status = status;
        Code = code;
    }
}

class User
{
    public string Id, Username, DisplayName, LangTag = "en", CustomId;
    public List<string> Devices = new();
    public DateTime Created, Updated;
    public string Sid;          // 本次登录的编号：别的设备再登录后旧的作废
    public string LoginToken;   // 最近一次登录发出的令牌，404 通知的 subject
}

class StorageObject
{
    public string Collection, Key, UserId, Value, Version;
    public int Read, Write;
    public DateTime Created, Updated;
}

class Record
{
    public string OwnerId, Metadata = "{}";
    public long Score, Subscore;
    public int NumScore;
    public DateTime Created, Updated;
}

class Claims
{
    public string Uid, Sid;
    public bool Refresh;
}

/// <summary>
/// Keeps every account, session, storage object, leaderboard record and notification in memory, so
/// all of it is lost when the process ends, unlike Nakama, which keeps them in its database.
/// </summary>
class Store
{
    /// <summary>
    /// Session tokens live seven days and refresh tokens thirty days here, far longer than Nakama's
    /// defaults of sixty seconds and one hour, unless its configuration raises them.
    /// </summary>
    const long AuthSeconds = 7 * 86400, RefreshSeconds = 30 * 86400;
    public static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public readonly string ServerKey, CheckCode, GameConfig;
    readonly HashSet<string> leaderboards = new();
    /// <summary>
    /// The signing key is random for each Store, so tokens from an earlier run fail Verify. Nakama
    /// signs with configured keys, a separate one for refresh tokens, so its tokens survive
    /// restarts. Here both kinds of token share this key and differ only by the rfr claim.
    /// </summary>
    readonly byte[] key = RandomNumberGenerator.GetBytes(32);
    readonly object gate = new();
    readonly Dictionary<string, User> users = new(), byDevice = new(), byCustom = new();
    readonly List<StorageObject> storage = new();
    readonly Dictionary<string, Dictionary<string, Record>> boards = new();
    readonly Dictionary<string, List<JsonObject>> notices = new();
    readonly Dictionary<string, string> codes = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> usedCodes = new(StringComparer.OrdinalIgnoreCase);
    long noticeSeq;

    public Store(string serverKey, string checkCode)
    {
        ServerKey = serverKey;
        CheckCode = checkCode;
        using (var s = typeof(Store).Assembly.GetManifestResourceStream("game_config.json"))
        using (var r = new StreamReader(s))
        {
            GameConfig = r.ReadToEnd();
        }
        foreach (var lb in JsonNode.Parse(GameConfig)["leaderboard"].AsArray())
        {
            leaderboards.Add(Str(lb, "id"));
        }
    }

    public static string Str(JsonNode n, string k)
    {
        var v = n?[k];
        if (v == null) return null;
        return v is JsonValue jv && jv.TryGetValue(out string s) ? s : v.ToJsonString();
    }

    public static JsonObject O(params (string k, JsonNode v)[] kv)
    {
        var o = new JsonObject();
        foreach (var (k, v) in kv)
        {
            if (v != null) o[k] = v;
        }
        return o;
    }

    static string Time(DateTime t) => t.ToString("yyyy-MM-ddTHH:mm:ssZ");
    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    // ---- 令牌 ----
    static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    static byte[] UnB64(string s)
    {
        s = s.Replace('-', '+').Replace('_', '/');
        return Convert.FromBase64String(s.PadRight((s.Length + 3) / 4 * 4, '='));
    }

    string Sign(JsonObject payload)
    {
        string head = B64(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + B64(Encoding.UTF8.GetBytes(payload.ToJsonString(Json)));
        return head + "." + B64(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(head)));
    }

    string Issue(User u, JsonObject vars, bool refresh)
    {
        long now = Now;
        var p = O(("tid", Guid.NewGuid().ToString()), ("uid", u.Id), ("usn", u.Username), ("sid", u.Sid),
            ("vrs", vars?.DeepClone()), ("exp", now + (refresh ? RefreshSeconds : AuthSeconds)), ("iat", now));
        if (refresh) p["rfr"] = true;
        return Sign(p);
    }

    // 验签并检查过期；坏令牌回 null
    public Claims Verify(string token, bool checkExpiry = true)
    {
        try
        {
            var parts = token.Split('.');
            if (parts.Length != 3) return null;
            if (!CryptographicOperations.FixedTimeEquals(UnB64(parts[2]), HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(parts[0] + "." + parts[1])))) return null;
            var p = JsonNode.Parse(UnB64(parts[1]));
            if (checkExpiry && (long)p["exp"] <= Now) return null;
            return new Claims { Uid = Str(p, "uid"), Sid = Str(p, "sid"), Refresh = p["rfr"] != null };
        }
        catch (Exception)
        {
            return null;
        }
    }

    // 会话令牌对应的用户（不是会话令牌或用户不在回 null）
    public User UserOf(string token)
    {
        var c = token == null ? null : Verify(token);
        if (c == null || c.Refresh) return null;
        lock (gate)
        {
            return users.GetValueOrDefault(c.Uid);
        }
    }

    public bool IsCurrent(User u, string token)
    {
        var c = Verify(token, false);
        lock (gate)
        {
            return c != null && c.Uid == u.Id && c.Sid == u.Sid;
        }
    }

    // ---- 账号 ----
    public JsonObject Authenticate(bool device, string id, bool create, string username, JsonObject vars)
    {
        // Only emptiness is checked, whereas Nakama also rejects device IDs outside 10 to 128
        // bytes and custom IDs outside 6 to 128 bytes.
        if (string.IsNullOrEmpty(id)) throw new StubError(400, 3, device ? "Device ID is required." : "Custom ID is required.");
        lock (gate)
        {
            var index = device ? byDevice : byCustom;
            bool created = false;
            if (!index.TryGetValue(id, out var u))
            {
                if (!create) throw new StubError(404, 5, "User account not found.");
                if (username != null && users.Values.Any(x => x.Username == username)) throw new StubError(409, 6, "Username is already in use.");
                u = new User { Id = Guid.NewGuid().ToString(), Username = username ?? NewUsername(), Created = DateTime.UtcNow, Updated = DateTime.UtcNow };
                if (device) u.Devices.Add(id);
                else u.CustomId = id;
                users[u.Id] = u;
                index[id] = u;
                created = true;
            }
            u.Sid = Guid.NewGuid().ToString();
            u.LoginToken = Issue(u, vars, false);
            return O(("created", created), ("token", u.LoginToken), ("refresh_token", Issue(u, vars, true)));
        }
    }

    string NewUsername()
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        string name;
        do
        {
            name = new string(Enumerable.Range(0, 10).Select(_ => chars[RandomNumberGenerator.GetInt32(chars.Length)]).ToArray());
        } while (users.Values.Any(x => x.Username == name));
        return name;
    }

    public JsonObject Refresh(string refreshToken, JsonObject vars)
    {
        var c = refreshToken == null ? null : Verify(refreshToken);
        lock (gate)
        {
            if (c == null || !c.Refresh || !users.TryGetValue(c.Uid, out var u) || c.Sid != u.Sid) throw new StubError(401, 16, "Refresh token invalid or expired.");
            return O(("created", false), ("token", Issue(u, vars, false)), ("refresh_token", refreshToken));
        }
    }

    public JsonObject Account(User u, bool online)
    {
        lock (gate)
        {
            var devices = new JsonArray(u.Devices.Select(d => (JsonNode)O(("id", d))).ToArray());
            // Metadata and wallet are always empty objects in this stub, while Nakama returns the
            // account's stored values.
            var user = O(("id", u.Id), ("username", u.Username), ("display_name", u.DisplayName), ("lang_tag", u.LangTag),
                ("metadata", "{}"), ("online", online), ("create_time", Time(u.Created)), ("update_time", Time(u.Updated)));
            return O(("user", user), ("wallet", "{}"), ("custom_id", u.CustomId), ("devices", devices));
        }
    }

    public void UpdateAccount(User u, JsonObject body)
    {
        string username = Str(body, "username"), display = Str(body, "display_name"), lang = Str(body, "lang_tag");
        lock (gate)
        {
            if (username != null && username.Trim().Length == 0) throw new StubError(400, 3, "Username must not be empty.");
            if (username != null && users.Values.Any(x => x != u && x.Username == username)) throw new StubError(409, 6, "Username is already in use.");
            // Rejects a display name that another account already uses, which Nakama does not do:
            // there, only usernames must be unique.
            if (!string.IsNullOrEmpty(display) && users.Values.Any(x => x != u && x.DisplayName == display)) throw new StubError(409, 6, "Display name is already in use.");
            if (username != null) u.Username = username;
            if (display != null) u.DisplayName = display;
            if (lang != null) u.LangTag = lang;
            u.Updated = DateTime.UtcNow;
        }
    }

    public void LinkCustom(User u, string id)
    {
        if (string.IsNullOrEmpty(id)) throw new StubError(400, 3, "Custom ID is required.");
        lock (gate)
        {
            if (byCustom.TryGetValue(id, out var other) && other != u) throw new StubError(409, 6, "Custom ID is already in use.");
            if (u.CustomId != null) byCustom.Remove(u.CustomId);
            u.CustomId = id;
            byCustom[id] = u;
            u.Updated = DateTime.UtcNow;
        }
    }

    // ---- 存储 ----
    JsonObject Ack(StorageObject o) => O(("collection", o.Collection), ("key", o.Key), ("user_id", o.UserId), ("version", o.Version),
        ("create_time", Time(o.Created)), ("update_time", Time(o.Updated)));

    StorageObject Put(string userId, string collection, string key, string value, string version, int read, int write, bool server)
    {
        if (string.IsNullOrEmpty(collection) || string.IsNullOrEmpty(key)) throw new StubError(400, 3, "Collection and key are required.");
        if (value == null || JsonNode.Parse(value) is not JsonObject) throw new StubError(400, 3, "Value must be a JSON object.");
        var o = storage.Find(x => x.Collection == collection && x.Key == key && x.UserId == userId);
        if (o != null && o.Write == 0 && !server) throw new StubError(400, 3, "Storage write rejected: permission denied.");
        if (!string.IsNullOrEmpty(version) && (version == "*" ? o != null : o == null || o.Version != version)) throw new StubError(400, 3, "Storage write rejected: version check failed.");
        if (o == null)
        {
            o = new StorageObject { Collection = collection, Key = key, UserId = userId, Created = DateTime.UtcNow };
            storage.Add(o);
        }
        o.Value = value;
        o.Read = read;
        o.Write = write;
        o.Version = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
        o.Updated = DateTime.UtcNow;
        return o;
    }

    public JsonObject WriteStorage(User u, JsonObject body)
    {
        lock (gate)
        {
            var acks = new JsonArray();
            foreach (var w in body["objects"]?.AsArray() ?? new JsonArray())
            {
                int read = int.TryParse(Str(w, "permission_read"), out var r) ? r : 1;
                int write = int.TryParse(Str(w, "permission_write"), out var wr) ? wr : 1;
                acks.Add(Ack(Put(u.Id, Str(w, "collection"), Str(w, "key"), Str(w, "value"), Str(w, "version"), read, write, false)));
            }
            return O(("acks", acks));
        }
    }

    public JsonObject ReadStorage(User u, JsonObject body)
    {
        lock (gate)
        {
            var list = new JsonArray();
            foreach (var id in body["object_ids"]?.AsArray() ?? new JsonArray())
            {
                string c = Str(id, "collection"), k = Str(id, "key"), owner = Str(id, "user_id") ?? "";
                var o = storage.Find(x => x.Collection == c && x.Key == k && x.UserId == owner);
                if (o == null || (o.UserId != u.Id && o.Read < 2)) continue;
                var obj = Ack(o);
                obj["value"] = o.Value;
                obj["permission_read"] = o.Read;
                obj["permission_write"] = o.Write;
                list.Add(obj);
            }
            return O(("objects", list));
        }
    }

    // ---- 排行榜（best：只留最高分） ----
    JsonObject RecordJson(string board, Record r, int rank) => O(("leaderboard_id", board), ("owner_id", r.OwnerId),
        ("username", users.TryGetValue(r.OwnerId, out var u) ? u.Username : ""), ("score", r.Score.ToString()), ("subscore", r.Subscore.ToString()),
        ("num_score", r.NumScore), ("max_num_score", 1000000), ("metadata", r.Metadata), ("rank", rank.ToString()),
        ("create_time", Time(r.Created)), ("update_time", Time(r.Updated)));

    /// <summary>
    /// Ranks by descending score, then subscore, then earliest update, and WriteRecord keeps only
    /// the best score, so every board acts as a descending best board. Nakama boards can also sort
    /// ascending or use set, increment or decrement operators.
    /// </summary>
    List<Record> Ranked(string board) => boards.TryGetValue(board, out var b)
        ? b.Values.OrderByDescending(r => r.Score).ThenByDescending(r => r.Subscore).ThenBy(r => r.Updated).ToList()
        : new List<Record>();

    public JsonObject WriteRecord(User u, string board, JsonObject body)
    {
        if (!leaderboards.Contains(board)) throw new StubError(404, 5, "Leaderboard not found.");
        if (!long.TryParse(Str(body, "score") ?? "0", out var score)) throw new StubError(400, 3, "Invalid score.");
        long.TryParse(Str(body, "subscore") ?? "0", out var sub);
        lock (gate)
        {
            if (!boards.TryGetValue(board, out var b)) boards[board] = b = new Dictionary<string, Record>();
            if (!b.TryGetValue(u.Id, out var r))
            {
                b[u.Id] = r = new Record { OwnerId = u.Id, Score = score, Subscore = sub, Created = DateTime.UtcNow };
            }
            else if (score > r.Score || (score == r.Score && sub > r.Subscore))
            {
                r.Score = score;
                r.Subscore = sub;
            }
            r.NumScore++;
            r.Metadata = Str(body, "metadata") ?? r.Metadata;
            r.Updated = DateTime.UtcNow;
            return RecordJson(board, r, Ranked(board).IndexOf(r) + 1);
        }
    }

    public JsonObject ListRecords(string board, string[] ownerIds, int limit, string cursor)
    {
        if (!leaderboards.Contains(board)) throw new StubError(404, 5, "Leaderboard not found.");
        if (limit < 1 || limit > 100) throw new StubError(400, 3, "Invalid limit - limit must be between 1 and 100.");
        int start = int.TryParse(cursor, out var c) && c > 0 ? c : 0;
        lock (gate)
        {
            var all = Ranked(board);
            var records = new JsonArray();
            for (int i = start; i < Math.Min(all.Count, start + limit); i++)
            {
                records.Add(RecordJson(board, all[i], i + 1));
            }
            var owners = new JsonArray(all.Where(r => ownerIds.Contains(r.OwnerId)).Select(r => (JsonNode)RecordJson(board, r, all.IndexOf(r) + 1)).ToArray());
            return O(("records", records), ("owner_records", owners), ("rank_count", all.Count.ToString()),
                ("next_cursor", start + limit < all.Count ? (start + limit).ToString() : null),
                ("prev_cursor", start > 0 ? Math.Max(0, start - limit).ToString() : null));
        }
    }

    // ---- 通知 ----
    public JsonObject Notice(int code, string subject, string content, bool persistent) => O(("id", Guid.NewGuid().ToString()),
        ("subject", subject ?? ""), ("content", string.IsNullOrEmpty(content) ? "{}" : content), ("code", code),
        ("create_time", Time(DateTime.UtcNow)), ("persistent", persistent));

    public JsonObject AddNotice(string userId, int code, string subject, string content)
    {
        var n = Notice(code, subject, content, true);
        lock (gate)
        {
            if (!users.ContainsKey(userId)) throw new StubError(404, 5, "User not found.");
            n["seq"] = ++noticeSeq;
            if (!notices.TryGetValue(userId, out var list)) notices[userId] = list = new List<JsonObject>();
            list.Add(n);
            var copy = (JsonObject)n.DeepClone();
            copy.Remove("seq");
            return copy;
        }
    }

    // 可缓存游标：上次取到的最后一条的序号，下次只给更新的
    public JsonObject ListNotices(User u, int limit, string cursor)
    {
        if (limit < 1 || limit > 100) throw new StubError(400, 3, "Invalid limit - limit must be between 1 and 100.");
        // The cursor is the plain sequence number of the last notice returned, whereas Nakama's
        // cacheable cursor is an encoded, opaque string.
        long after = long.TryParse(cursor, out var c) ? c : 0;
        lock (gate)
        {
            var page = notices.GetValueOrDefault(u.Id, new List<JsonObject>()).Where(n => (long)n["seq"] > after).Take(limit).ToList();
            var list = new JsonArray();
            foreach (var n in page)
            {
                var copy = (JsonObject)n.DeepClone();
                copy.Remove("seq");
                list.Add(copy);
            }
            return O(("notifications", list), ("cacheable_cursor", (page.Count > 0 ? (long)page[^1]["seq"] : after).ToString()));
        }
    }

    // ---- RPC ----
    public string Rpc(User u, string id, string payload)
    {
        JsonNode p = string.IsNullOrWhiteSpace(payload) ? new JsonObject() : JsonNode.Parse(payload);
        switch (id)
        {
            case "connect.reconnect":
            {
                string token = Str(p, "auth_token");
                if (string.IsNullOrEmpty(token) || !IsCurrent(u, token)) throw new StubError(401, 16, "Session replaced by a newer login.");
                lock (gate)
                {
                    return O(("token", Issue(u, null, false))).ToJsonString(Json);
                }
            }
            case "daboss.timestamp":
                return O(("timestamp", Now)).ToJsonString(Json);
            case "daboss.load_game_config":
                return GameConfig;
            case "daboss.save_cloud":
                lock (gate)
                {
                    return Ack(Put(u.Id, "daboss", "cloud", payload, null, 1, 0, true)).ToJsonString(Json);
                }
            case "daboss.use_exchange_code":
            {
                string code = Str(p, "code");
                lock (gate)
                {
                    if (string.IsNullOrEmpty(code) || !codes.TryGetValue(code, out var def) || usedCodes.Contains(code)) throw new StubError(400, 3, "Exchange code invalid or already used.");
                    usedCodes.Add(code);
                    return O(("definition_id", def)).ToJsonString(Json);
                }
            }
            case "daboss.generate_exchange_code":
            {
                string code = Str(p, "code"), def = Str(p, "definition_id");
                if (Str(p, "check_code") != CheckCode) throw new StubError(403, 7, "Check code invalid.");
                if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(def)) throw new StubError(400, 3, "Code and definition_id are required.");
                lock (gate)
                {
                    if (!codes.TryAdd(code, def)) throw new StubError(409, 6, "Exchange code already exists.");
                    return O(("code", code), ("definition_id", def)).ToJsonString(Json);
                }
            }
        }
        throw new StubError(404, 5, "RPC function not found");
    }
}
