using System;
using System.Threading.Tasks;
using UnityEngine;
using Nakama;

#if UNITY_WEBGL && !UNITY_EDITOR
using NakamaRuntime;
#endif

public enum SessionDisConnectType { Logout, OtherDeviceLogin }

public class NakamaManager : Singleton<NakamaManager>
{
    public const string SessionPrefName = "nakama.session";
    public const string LoginSessionPrefName = "nakama.login_session";

    public string authToken;

    private Nakama.IClient _client;
    private Nakama.ISession _session;
    private Nakama.ISocket _socket;

    private Action OnSocketConnected;
    private Action OnSocketDisConnected;
    public Action<SessionDisConnectType> OnSessionDisConnected;

    public NakamaConfigData mainServerConfig;

    public Nakama.IClient Client { get { return _client; } }
    public Nakama.ISession Session { get { return _session; } }
    public Nakama.ISocket Socket { get { return _socket; } }

    public bool IsSessionValid { get { return _session != null && !_session.IsExpired; } }
    public bool IsSocketConnected { get { return _socket != null && _socket.IsConnected; } }


    public Nakama.IClient MatchClient { get; private set; }
    public Nakama.ISession MatchSession { get; private set; }
    public Nakama.ISocket MatchSocket { get; private set; }
    private bool isQuit = false;

    void Start()
    {
        CheckConnectLoop();
    }

    async Task CheckConnectLoop()
    {
        while (!isQuit)
        {
            CheckConnect();
            await Task.Delay(1000);
        }
    }

    public void newClient(NakamaConfigData config)
    {
        mainServerConfig = config;
        newClient(config.scheme, config.host, config.port, config.server_key);
    }

    public void newClient(string scheme, string host, int port, string serverKey)
    {
        _client = new Nakama.Client(scheme, host, port, serverKey);
    }

    public bool IsSessionWithPlayPrefs()
    {
        Debug.Log("IsSessionWithPlayPrefs");
        string token = PlayerPrefs.GetString(SessionPrefName);
        if (!string.IsNullOrEmpty(token))
        {
            Nakama.ISession sessionWithPrefs = Nakama.Session.Restore(token);
            if (!sessionWithPrefs.IsExpired)
            {
                authToken = token;
                _session = sessionWithPrefs;
                return true;
            }
        }
        return false;
    }

    public async Task createWebSocket()
    {
        Log("createWebSocket======");
        if (_socket != null)
        {
            _socket.CloseAsync();
        }
        _socket = Nakama.Socket.From(_client);
        _socket.Connected += () =>
        {
            Log("Socket connected.");
            if (OnSocketConnected != null)
            {
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    OnSocketConnected();
                });
            }
        };
        _socket.Closed += reason =>
        {
            Log("Socket disconnected.");
            if (OnSocketDisConnected != null)
            {
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    OnSocketDisConnected();
                });
            }
        };

        await _socket.ConnectAsync(_session, false, 30);
    }

    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            CheckConnect();
        }
    }

    [Serializable]
    public class ReconnectPayload
    {
        public string token;
    }

    public async void CheckConnect()
    {
        if (_session == null)
        {
            return;
        }
        if (!IsSessionValid)
        {
            SessionDisConnect(SessionDisConnectType.Logout);
        }
        else
        {
            DateTime exp = DateTime.UtcNow.AddDays(1);
            if (Session.HasExpired(exp))
            {
                Debug.Log("ReConnect!!!!!!!!");

                try
                {
                    var apiResponse = await Client.RpcAsync(Session, "connect.reconnect", "{\"auth_token\":\""+ authToken + "\"}");
                    ReconnectPayload coins = JsonUtility.FromJson<ReconnectPayload>(apiResponse.Payload);
                    if (!string.IsNullOrEmpty(authToken))
                    {
                        authToken = coins.token;
                        PlayerPrefs.SetString(SessionPrefName, authToken);
                        _session = Nakama.Session.Restore(authToken);
                    }
                }
                catch (System.Exception e)
                {
                    Singleton<UIManager>.Instance.ShowTips("同一时间只能一台设备登录");
                    Debug.LogError(e.ToString());
                }
            }
        }



        if (Socket != null)
        {
            if (!IsSocketConnected)
            {
                await Socket.ConnectAsync(Session, false, 30);
            }
        }

        if (MatchSocket != null)
        {
            if (!(MatchSocket.IsConnected))
            {
                await MatchSocket.ConnectAsync(MatchSession, false, 30);
            }
        }
    }

    public void addActionOnSocketConnected(Action action)
    {
        Debug.Log("addActionOnSocketConnected");

        OnSocketConnected += action;

        if (_socket != null && IsSocketConnected)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(() =>
            {
                action();
            });
        }

    }


    public void removeActionOnSocketConnected(Action action)
    {

        OnSocketConnected -= action;

    }

    public void addActionOnSocketDisConnected(Action action)
    {
        Debug.Log("addActionOnSocketDisConnected");
        OnSocketDisConnected += action;
        if (_socket == null || !IsSocketConnected)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(() =>
            {
                action();
            });
        }
    }

    public void removeActionOnSocketDisConnected(Action action)
    {
        OnSocketDisConnected -= action;
    }

    public async Task LoginWithDevice()
    {
        string depID = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        _session = await _client.AuthenticateDeviceAsync(depID);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        PlayerPrefs.SetString(LoginSessionPrefName, authToken);
        Log("Session user: " + _session.UserId);

        await createWebSocket();
    }

    public async Task LoginWithCustom(string id)
    {
        _session = await _client.AuthenticateCustomAsync(id);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        PlayerPrefs.SetString(LoginSessionPrefName, authToken);
        Log("Session user: " + _session.UserId);

        await createWebSocket();
    }

    public async Task LoginWithGameCenter(string bundleId, string playerId, string publicKeyUrl, string salt, string signature, string timestampSeconds)
    {
        _session = await _client.AuthenticateGameCenterAsync(bundleId, playerId,
            publicKeyUrl, salt, signature, timestampSeconds);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        PlayerPrefs.SetString(LoginSessionPrefName, authToken);
        Log("Session user: " + _session.UserId);

        await createWebSocket();
    }

    public async Task LoginWithGoogle(string oauthToken)
    {
        _session = await _client.AuthenticateGoogleAsync(oauthToken);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        PlayerPrefs.SetString(LoginSessionPrefName, authToken);
        Log("Session user: " + _session.UserId);

        await createWebSocket();
    }

    public async void SessionDisConnect(SessionDisConnectType t)
    {
        
        Debug.Log("SessionDisConnect:" + t);
        try
        {
            if (_socket != null)
            {
                await _socket.CloseAsync();
                _socket = null;
            }
            OnSocketConnected = null;
            OnSocketDisConnected = null;

            _session = null;
            authToken = null;

            UnityMainThreadDispatcher.Instance().Enqueue(() =>
            {
                PlayerPrefs.DeleteKey(SessionPrefName);
                PlayerPrefs.DeleteKey(LoginSessionPrefName);
                PlayerPrefs.DeleteKey("AppleUserId");
            });

            Debug.Log("OnSessionDisConnected:" + OnSessionDisConnected);
            UnityMainThreadDispatcher.Instance().Enqueue(() =>
            {
                //清除所有登陆状态
                if (OnSessionDisConnected != null)
                {
                    Debug.Log("OnSessionDisConnected");
                    OnSessionDisConnected(t);
                }
            });

        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    public async Task<Nakama.IApiRpc> RpcAsync(string id, string payload)
    {
        return await Client.RpcAsync(Session, id, payload);
    }

    public async Task LinkCustomAsync(string customId)
    {
        await Client.LinkCustomAsync(Session, customId);
    }

    public async Task<Nakama.IApiLeaderboardRecord> WriteLeaderboardRecordAsync(string name, long score)
    {
        GameLeaderboardConfig config = Singleton<GameDataManager>.Instance.gameConfig.leaderboard.Find((GameLeaderboardConfig x) =>
        {
            return x.name.Equals(name);
        });
        return await Client.WriteLeaderboardRecordAsync(Session, config.id, score);
    }


    private void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit");

        if (_socket != null)
        {
            _socket.CloseAsync();
        }

        isQuit = true;
    }
}
