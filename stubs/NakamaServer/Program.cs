// Stands in for the Nakama game server: the REST API and /ws socket that NakamaClient 3.23.0 speaks, on 127.0.0.1 only.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using NakamaServer;

public static class NakamaStub
{
    // 设置（环境变量，Start 时读取）：服务器密钥、生成兑换码用的校验码
    public static string ServerKey => Environment.GetEnvironmentVariable("NAKAMA_SERVER_KEY") ?? "YOUR_SERVER_KEY";
    public static string ExchangeCheckCode => Environment.GetEnvironmentVariable("EXCHANGE_CHECK_CODE") ?? "daboss-check";
    public static int Port => int.TryParse(Environment.GetEnvironmentVariable("NAKAMA_PORT"), out var p) ? p : 7350;

    public static void Main()
    {
        var app = Start(Port);
        Console.WriteLine("Nakama stand-in listening on http://127.0.0.1:" + Port);
        app.WaitForShutdown();
    }

    // 建好并启动（不阻塞），宿主用完调 StopAsync
    public static WebApplication Start(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        // Binds only the loopback address, so no other machine can connect, unlike Nakama, which
        // by default listens on every network interface.
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        var app = builder.Build();
        var store = new Store(ServerKey, ExchangeCheckCode);
        var hub = new SocketHub(store, app.Lifetime.ApplicationStopping);
        app.UseWebSockets();

        app.MapPost("/v2/account/authenticate/device", c => Run(c, async () =>
        {
            Basic(c, store);
            var body = await Body(c);
            return store.Authenticate(true, Store.Str(body, "id"), c.Request.Query["create"] != "false", c.Request.Query["username"], body["vars"] as JsonObject);
        }));
        app.MapPost("/v2/account/authenticate/custom", c => Run(c, async () =>
        {
            Basic(c, store);
            var body = await Body(c);
            return store.Authenticate(false, Store.Str(body, "id"), c.Request.Query["create"] != "false", c.Request.Query["username"], body["vars"] as JsonObject);
        }));
        app.MapPost("/v2/account/session/refresh", c => Run(c, async () =>
        {
            Basic(c, store);
            var body = await Body(c);
            return store.Refresh(Store.Str(body, "token"), body["vars"] as JsonObject);
        }));
        app.MapGet("/v2/account", c => Run(c, () =>
        {
            var u = Bearer(c, store);
            return store.Account(u, hub.IsOnline(u.Id));
        }));
        app.MapPut("/v2/account", c => Run(c, async () =>
        {
            var u = Bearer(c, store);
            store.UpdateAccount(u, await Body(c));
            return new JsonObject();
        }));
        app.MapPost("/v2/account/link/custom", c => Run(c, async () =>
        {
            var u = Bearer(c, store);
            store.LinkCustom(u, Store.Str(await Body(c), "id"));
            return new JsonObject();
        }));
        app.MapPost("/v2/rpc/{id}", (HttpContext c, string id) => Run(c, async () =>
        {
            // Only a Bearer session token opens an RPC in this stub, whereas Nakama also lets
            // server-to-server callers run an RPC with its http_key query parameter and no
            // session.
            var u = Bearer(c, store);
            string text = await new StreamReader(c.Request.Body).ReadToEndAsync();
            // 请求体是一个 JSON 字符串，里面才是 RPC 的内容
            string payload = string.IsNullOrWhiteSpace(text) ? "" : JsonSerializer.Deserialize<string>(text) ?? "";
            return Store.O(("id", id), ("payload", store.Rpc(u, id, payload)));
        }));
        app.MapPut("/v2/storage", c => Run(c, async () => store.WriteStorage(Bearer(c, store), await Body(c))));
        app.MapPost("/v2/storage", c => Run(c, async () => store.ReadStorage(Bearer(c, store), await Body(c))));
        app.MapPost("/v2/leaderboard/{id}", (HttpContext c, string id) => Run(c, async () => store.WriteRecord(Bearer(c, store), id, await Body(c))));
        app.MapGet("/v2/leaderboard/{id}", (HttpContext c, string id) => Run(c, () =>
        {
            Bearer(c, store);
            var q = c.Request.Query;
            int limit = int.TryParse(q["limit"], out var l) ? l : 10;
            return store.ListRecords(id, q["owner_ids"].ToArray(), limit, q["cursor"]);
        }));
        app.MapGet("/v2/notification", c => Run(c, () =>
        {
            var u = Bearer(c, store);
            int limit = int.TryParse(c.Request.Query["limit"], out var l) ? l : 1;
            return store.ListNotices(u, limit, c.Request.Query["cacheable_cursor"]);
        }));
        app.Map("/ws", (RequestDelegate)hub.Handle);

        // 测试和宿主用：给用户存一条通知并推到他的 socket 上
        app.MapPost("/stub/notify", c => Run(c, async () =>
        {
            var q = c.Request.Query;
            if (!int.TryParse(q["code"], out var code)) throw new StubError(400, 3, "code is required.");
            string content = q["content"];
            if (string.IsNullOrEmpty(content)) content = await new StreamReader(c.Request.Body).ReadToEndAsync();
            var n = store.AddNotice(q["user_id"].ToString(), code, q["subject"], content);
            await hub.Push(q["user_id"].ToString(), n);
            return n;
        }));

        Task.Run(() => app.StartAsync()).GetAwaiter().GetResult();
        return app;
    }

    static Task Run(HttpContext c, Func<JsonObject> handler) => Run(c, () => Task.FromResult(handler()));

    static async Task Run(HttpContext c, Func<Task<JsonObject>> handler)
    {
        JsonObject result;
        try
        {
            result = await handler();
            c.Response.StatusCode = 200;
        }
        catch (Exception e) when (e is StubError || e is JsonException || e is InvalidOperationException)
        {
            var err = e as StubError ?? new StubError(400, 3, "Invalid request: " + e.Message);
            c.Response.StatusCode = err.Status;
            result = Store.O(("error", err.Message), ("code", err.Code), ("message", err.Message));
        }
        c.Response.ContentType = "application/json";
        await c.Response.WriteAsync(result.ToJsonString(Store.Json), Encoding.UTF8);
    }

    static async Task<JsonObject> Body(HttpContext c)
    {
        string text = await new StreamReader(c.Request.Body).ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
        return JsonNode.Parse(text) as JsonObject ?? throw new StubError(400, 3, "Request body must be a JSON object.");
    }

    // 登录类请求：Basic 认证，用户名是服务器密钥
    static void Basic(HttpContext c, Store store)
    {
        string h = c.Request.Headers.Authorization;
        try
        {
            if (h != null && h.StartsWith("Basic ") && Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6))).Split(':')[0] == store.ServerKey) return;
        }
        catch (FormatException)
        {
        }
        throw new StubError(401, 16, "Server key invalid");
    }

    // 其它请求：Bearer 会话令牌
    static User Bearer(HttpContext c, Store store)
    {
        string h = c.Request.Headers.Authorization;
        var u = h != null && h.StartsWith("Bearer ") ? store.UserOf(h.Substring(7)) : null;
        return u ?? throw new StubError(401, 16, "Auth token invalid");
    }
}
