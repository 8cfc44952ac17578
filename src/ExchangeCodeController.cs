/*
 * Generates redeem codes. CreateCode makes a random ten-character code and registers it with the
 * server through an RPC, together with the definition id and checkCode. It then copies the code to
 * the clipboard and adds a row for it under ListTransform. Characters come from a shared
 * cryptographic generator through rejection sampling, so each character is equally likely.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ExchangeData{
    public string definition_id;
}
public class ExchangeCodeController : MonoBehaviour
{
    public string checkCode;
    public Transform ListTransform;
    public ExchangeCodeViewController exchangeCodeViewPrefab;
    public Canvas canvas_main_public;
    public Image Image_noImgLittleNews_perfab_public;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private static RandomNumberGenerator random = RandomNumberGenerator.Create();
    private const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";


    /// <summary>
    /// Because the method is async void, failures are caught here and shown as a tip instead of
    /// propagating. The tip, clipboard copy and new row happen only after the RPC returns.
    /// </summary>
    public async void CreateCode(string definition_id)
    {
         try
        {
            string  code = RandomString(10);
            

            var postresult = await NakamaManager.Instance.RpcAsync(GameDataManager.Instance.gameName + ".generate_exchange_code", "{\"definition_id\":\""+ definition_id + "\",\"code\":\"" + code + "\",\"check_code\":\"" + checkCode + "\"}");
            UIManager.Instance.ShowTips("复制成功:" + code);
            UniClipboard.SetText(code);
            ExchangeCodeViewController codeViewController = Instantiate(exchangeCodeViewPrefab, ListTransform);
            codeViewController.SetData(code, definition_id, this);
        }
        catch (Exception ex)
        {
            UIManager.Instance.ShowTips("生成失败：" + ex.ToString());
            Debug.LogError(ex.ToString());
            return;
        }
    }
    public static string RandomString(int length)
    {
        return new string(Enumerable.Repeat(chars, length)
            .Select(s => s[NextIndex(s.Length)]).ToArray());
    }

    private static int NextIndex(int max)
    {
        byte[] buffer = new byte[1];
        // Bytes at or above limit are redrawn so every index gets the same number of byte values.
        // For max 36, 256 % 36 is 4, so limit is 252 and each of the 36 characters maps from
        // exactly 7 byte values.
        int limit = 256 - 256 % max;
        do
        {
            random.GetBytes(buffer);
        } while (buffer[0] >= limit);
        return buffer[0] % max;
    }
}
