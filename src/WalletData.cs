/*
 * Holds wallet balances that GetAccountData fills from the account's wallet JSON via
 * FromJsonOverwrite. The fields are private but serialized.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WalletData : ISerializationCallbackReceiver
{
    [SerializeField]
    private double fxxker_gem;
    [SerializeField]
    private double fxxker_gold;
    [SerializeField]
    private double fxxker_remove_ad;

    public void OnBeforeSerialize()
    {
    }
    public void OnAfterDeserialize()
    {
    }

    public void Clear()
    {
    }
}
