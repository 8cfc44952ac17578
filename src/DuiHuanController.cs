/*
 * Redeems a typed code: OnClick trims the input, sends it as JSON to a Nakama RPC named after the
 * game, and passes the returned definition_id to IAPController.ProcessPurchase. Empty input or any
 * thrown exception shows a short message, and the panel hides itself either way.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Nakama;
using UnityEngine;
using UnityEngine.UI;

public class DuiHuanController : MonoBehaviour
{
    public InputField input;
    public Button button;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public async void OnClick()
    {
        var code = input.text.Trim();
        // Whitespace-only input trims to empty, so it is rejected here before any RPC call.
        if (code.Length == 0)
        {
            C_Client.show_littleNews("兑换码不能为空");
            gameObject.SetActive(false);
            return;
        }
        try
        {
            string payload = JsonMapper.ToJson(new Dictionary<string, string> { { "code", code } });
            IApiRpc result = await Singleton<NakamaManager>.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".use_exchange_code", payload);
            Debug.Log(result.Payload);
            ExchangeData data = JsonUtility.FromJson<ExchangeData>(result.Payload);
            IAPController.ProcessPurchase(data.definition_id);
            // Only reached when the RPC, parsing and ProcessPurchase all succeed, so a failed code
            // stays in the field.
            input.text = "";
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            C_Client.show_littleNews("兑换码无效或已使用过");
        }
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
    }

    public void createDuiHuan()
    {
    }
}
