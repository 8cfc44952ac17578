/*
 * Holds a save snapshot exchanged with the server: three counters copied out of the local save,
 * the whole save as Base64 in data, a flag set by the cheat check, and a session token added
 * before upload. Clear resets every field to its default on logout.
 */
using System;
using UnityEngine;
using Google.Protobuf;

[System.Serializable]
public class CloudData : ISerializationCallbackReceiver
{
    [SerializeField]
    public bool is_save = false;
    [SerializeField]
    public int XYC_ChongZhiDuoShao;
    [SerializeField]
    public int XingYunCao;
    [SerializeField]
    public int howMuchShengQi;
    [SerializeField]
    public bool isCheating;
    [SerializeField]
    public string auth_token;
    [SerializeField]
    public string data;
    public void OnAfterDeserialize()
    {
    }

    public void OnBeforeSerialize()
    {
    }

    public void Clear()
    {
        is_save = false;
        data = null;
        auth_token = null;
        XYC_ChongZhiDuoShao = 0;
        XingYunCao = 0;
        howMuchShengQi = 0;
        isCheating = false;
    }
}
