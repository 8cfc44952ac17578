/*
 * Holds the scheme, server key, host and port of one Nakama server, listed in
 * GameConfigData.match_servers.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[System.Serializable]
public class NakamaConfigData
{
    public string scheme = "http";
    public string server_key = "YOUR_SERVER_KEY";
    public string host = "127.0.0.1";
    public int port = 7350;
}
