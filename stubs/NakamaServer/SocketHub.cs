// Stands in for the Nakama realtime socket (/ws, JSON envelopes): answers by cid, pushes notifications, one socket per account.
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace NakamaServer;

class Conn
{
    public WebSocket Ws;
    public User User;
    public readonly SemaphoreSlim SendGate = new(1, 1);
}

class SocketHub
{
    readonly Store store;
    readonly CancellationToken stopping;
    readonly List<Conn> conns = new();

    public SocketHub(Store store, CancellationToken stopping)
    {
        this.store = store;
        this.stopping = stopping;
    }

    public bool IsOnline(string userId)
    {
        lock (conns)
        {
            return conns.Any(x => x.User.Id == userId);
        }
    }

    public async Task Handle(HttpContext c)
    {
        var user = store.UserOf(c.Request.Query["token"]);
        if (!c.WebSockets.IsWebSocketRequest || user == null)
        {
            c.Response.StatusCode = user == null ? 401 : 400;
            return;
        }
        var me = new Conn { Ws = await c.WebSockets.AcceptWebSocketAsync(), User = user };
        // 同一账号又开了一条 socket：推 404（subject 是最新登录的令牌）给旧的，再关掉旧的。
        // 被别的设备顶掉的旧令牌来连，就只推给它自己并关掉。
        bool stale = !store.IsCurrent(user, c.Request.Query["token"]);
        List<Conn> older;
        lock (conns)
        {
            // Keeps one socket per account: a new connection with the current token displaces that
            // account's older ones. Nakama allows several sockets for one user unless it is
            // configured for a single socket.
            older = stale ? new List<Conn> { me } : conns.Where(x => x.User.Id == user.Id).ToList();
            conns.RemoveAll(older.Contains);
            if (!stale) conns.Add(me);
        }
        // NakamaClient 读握手应答时会丢掉同一包里紧跟着的帧：刚接受的连接稍等再发
        if (stale) await Task.Delay(500);
        foreach (var o in older)
        {
            await Send(o, Store.O(("notifications", Store.O(("notifications", new JsonArray(store.Notice(404, user.LoginToken, "{}", false)))))));
            await Close(o);
        }
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(c.RequestAborted, stopping);
        try
        {
            await Receive(me, cts.Token);
        }
        catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
        {
        }
        finally
        {
            lock (conns)
            {
                conns.Remove(me);
            }
        }
    }

    async Task Receive(Conn me, CancellationToken ct)
    {
        var buffer = new byte[64 * 1024];
        var msg = new MemoryStream();
        while (me.Ws.State == WebSocketState.Open || me.Ws.State == WebSocketState.CloseSent)
        {
            var r = await me.Ws.ReceiveAsync(buffer, ct);
            if (r.MessageType == WebSocketMessageType.Close)
            {
                if (me.Ws.State == WebSocketState.CloseReceived)
                {
                    await me.Ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", ct);
                }
                return;
            }
            msg.Write(buffer, 0, r.Count);
            if (!r.EndOfMessage) continue;
            string text = Encoding.UTF8.GetString(msg.ToArray());
            msg.SetLength(0);
            var reply = Answer(me, text);
            if (reply != null) await Send(me, reply);
        }
    }

    // 客户端发来的信封：带 cid 的按 cid 回；rpc 走同一套 RPC，status 回空的在线列表，其余只回 cid
    JsonObject Answer(Conn me, string text)
    {
        JsonObject env;
        try
        {
            env = JsonNode.Parse(text) as JsonObject;
        }
        catch (System.Text.Json.JsonException)
        {
            return Store.O(("error", Store.O(("code", 2), ("message", "Could not unmarshal message"))));
        }
        string cid = Store.Str(env, "cid");
        if (string.IsNullOrEmpty(cid)) return null;
        var reply = Store.O(("cid", cid));
        try
        {
            // Only rpc envelopes do any work here. Any other envelope carrying a cid, such as a
            // match, chat or status request, gets back just its cid, while Nakama would act on it.
            if (env["rpc"] is JsonObject rpc)
            {
                string id = Store.Str(rpc, "id");
                reply["rpc"] = Store.O(("id", id), ("payload", store.Rpc(me.User, id, Store.Str(rpc, "payload") ?? "")));
            }
        }
        catch (Exception e) when (e is StubError || e is System.Text.Json.JsonException)
        {
            int code = e is StubError s ? s.Code : 3;
            reply = Store.O(("cid", cid), ("error", Store.O(("code", code), ("message", e.Message))));
        }
        return reply;
    }

    public async Task Push(string userId, JsonObject notice)
    {
        List<Conn> mine;
        lock (conns)
        {
            mine = conns.Where(x => x.User.Id == userId).ToList();
        }
        foreach (var conn in mine)
        {
            await Send(conn, Store.O(("notifications", Store.O(("notifications", new JsonArray(notice.DeepClone()))))));
        }
    }

    static async Task Send(Conn conn, JsonObject envelope)
    {
        await conn.SendGate.WaitAsync();
        try
        {
            if (conn.Ws.State == WebSocketState.Open)
            {
                await conn.Ws.SendAsync(Encoding.UTF8.GetBytes(envelope.ToJsonString(Store.Json)), WebSocketMessageType.Text, true, CancellationToken.None);
            }
        }
        catch (WebSocketException)
        {
        }
        finally
        {
            conn.SendGate.Release();
        }
    }

    // 只发关闭帧；旧连接自己的接收循环收到客户端的回应后结束
    static async Task Close(Conn conn)
    {
        await conn.SendGate.WaitAsync();
        try
        {
            if (conn.Ws.State == WebSocketState.Open)
            {
                await conn.Ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "signed in on another device", CancellationToken.None);
            }
        }
        catch (WebSocketException)
        {
        }
        finally
        {
            conn.SendGate.Release();
        }
    }
}
