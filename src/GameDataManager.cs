/*
 * Holds the signed-in player's account, wallet, config and two cloud save copies, and moves save
 * data between the local FileBasedPrefs file and Nakama. Login runs OnBeforeLoginSucceeded first
 * (config with a version gate, then the account). OnLoginSucceeded follows: it reads old_cloud,
 * uploads the local save there if it was not yet stored, reads cloud, and applies it locally.
 * Later saves go through SaveToCloudData and the save_cloud RPC. Logout clears the held state.
 */
using I2.Loc;
using Nakama;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Google.Protobuf;
using System.Threading.Tasks;

public class GameDataManager : Singleton<GameDataManager>
{
    public AndroidPlatform androidPlatform;

    public GameConfigData gameConfig;
    public WalletData wallet=new WalletData();

    public CloudData cloudData=new CloudData();
    public CloudData oldCloudData=new CloudData();

    /// <summary>
    /// Used as the prefix of every RPC name here and as the storage collection for both cloud
    /// copies.
    /// </summary>
    public string gameName="daboss";
    public IApiUser user;

    private void Awake()
    {
        Singleton<LoginManager>.Instance.OnLogouted += OnLogouted;
    }
    public void OnLogouted()
    {
        user = null;
        wallet.Clear();
        cloudData.Clear();
        oldCloudData.Clear();
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }

    public async Task SetDisplayName(string displayName)
    {
        // Sends the name as both username and display name, along with the current language code,
        // then reloads the account so user shows the change.
        await NakamaManager.Instance.Client.UpdateAccountAsync(NakamaManager.Instance.Session, displayName, displayName, null, LocalizationManager.CurrentLanguageCode);
        await GetAccountData();
    }
    public async Task OnBeforeLoginSucceeded()
    {
        await LoadGameConfigData();
        await GetAccountData();
    }
    public async Task OnLoginSucceeded()
    {
        await GetOldCloudData();
        // Order matters. old_cloud is read first so its is_save tells whether the local save was
        // already uploaded, and cloud is read last so UpdateCloudData applies the newest server
        // copy.
        await ChangeToOldCloudData();
        await GetCloudData();
        UpdateCloudData();
    }
        
   public void UpdateCloudData()
    {
        var userID = Singleton<LoginManager>.Instance.GetUserID();
        // Example: XingYunCao 2000000 with XYC_ChongZhiDuoShao 0 sets isCheating.
        // DetectionCheating itself never clears the flag.
        DetectionCheating();

        if (cloudData.isCheating)
        {
            if (GameUtil.IsUnityDevelopmentBuild())
            {
                Debug.LogError("存在作弊行为，账号ID:" + userID);
            }
            else
            {
                // Outside development builds the flag aborts login with an exception carrying the
                // account ID; development builds only log it.
                throw new Exception("存在作弊行为，请联系管理员\n账号ID:" + userID);
            }
        }

        Debug.Log("CloudData=====>>>>>>" + cloudData.data);
        if (!string.IsNullOrEmpty(cloudData.data))
        {
            // data holds the save file bytes as Base64. They are decoded to a save model, turned
            // into JSON and handed to FileBasedPrefs. Empty or missing data passes null instead.
            FileBasedPrefs.UpdateLastestData(JsonUtility.ToJson(FileBasedPrefs.ByteStringToFileBasedPrefsSaveFileModel(ByteString.FromBase64(cloudData.data))));
        }
        else
        {
            FileBasedPrefs.UpdateLastestData(null);
        }
    }

    public async Task ChangeToOldCloudData()
    {
        // Skipped when the old_cloud copy read from the server already has is_save set.
        if (!oldCloudData.is_save)
        {
            string saveFileAsJson=null;
            saveFileAsJson = FileBasedPrefs.DataScrambler(FileBasedPrefs.GetSaveFileAsJson());
             await SaveToOldCloudData(saveFileAsJson);
        }
    }
    public async Task<IApiStorageObjectAcks> SaveToOldCloudData(string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            FileBasedPrefsSaveFileModel fileBasedPrefsSaveFileModel = JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(data);
            // Each counter is read from the save model with 0 as the fallback and cast to int.
            oldCloudData.XYC_ChongZhiDuoShao = (int)fileBasedPrefsSaveFileModel.GetValueFromKey("XYC_ChongZhiDuoShao", 0);
            oldCloudData.XingYunCao = (int)fileBasedPrefsSaveFileModel.GetValueFromKey("XingYunCao", 0);
            oldCloudData.howMuchShengQi = (int)fileBasedPrefsSaveFileModel.GetValueFromKey("howMuchShengQi", 0);
            var newData = FileBasedPrefs.GetSaveFileAsJsonToByteString(fileBasedPrefsSaveFileModel);
            oldCloudData.data = newData.ToBase64();
            DetectionCheating();
        }
        // is_save is set even when data is empty, so an empty local save still marks the old copy
        // as stored.
        oldCloudData.is_save = true;
        return await SaveOldCloudData();
    }
    public async Task<IApiRpc> SaveToCloudData(FileBasedPrefsSaveFileModel file)
    {
        cloudData.XYC_ChongZhiDuoShao = (int)file.GetValueFromKey("XYC_ChongZhiDuoShao", 0);
        cloudData.XingYunCao = (int)file.GetValueFromKey("XingYunCao", 0);
        cloudData.howMuchShengQi = (int)file.GetValueFromKey("howMuchShengQi", 0);
        var newData = FileBasedPrefs.GetSaveFileAsJsonToByteString(file);
        cloudData.data = newData.ToBase64();
        DetectionCheating();
        // is_save is set before the upload. SaveCloudData then adds the session token to the same
        // JSON.
        cloudData.is_save = true;
        return await SaveCloudData();
    }

    //记忆体漫改数据
    public void DetectionCheating()
    {
        // Flags XingYunCao above 1000000 only while XYC_ChongZhiDuoShao is 0; any nonzero
        // XYC_ChongZhiDuoShao skips the flag.
        if (cloudData.XingYunCao>1000000 && cloudData.XYC_ChongZhiDuoShao==0)
        {
            cloudData.isCheating = true;
        }
    }
    public async Task<long> LoadTimeStampData()
    {
        float time = Time.realtimeSinceStartup;
        var result = await NakamaManager.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".timestamp", string.Empty);
        // Logs the round trip in milliseconds: 0.045 s elapsed prints 45.
        print("Ping:" + (Time.realtimeSinceStartup - time) * 1000);
        var data = JsonUtility.FromJson<TimeStampData>(result.Payload);
        return data.timestamp;

    }

    public async Task LoadGameConfigData()
    {
        var result = await NakamaManager.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".load_game_config", string.Empty);

        gameConfig = JsonUtility.FromJson<GameConfigData>(result.Payload);

        // normal is the fallback link; Android and iPhone players get their own.
        var download = gameConfig.download_url.normal;
        if(Application.platform == RuntimePlatform.Android)
        {
            download = gameConfig.download_url.android;
        }else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            download = gameConfig.download_url.ios;
        }
        if (!gameConfig.versions.Contains(Application.version))
        {
            // Confirming opens the download page and quits. The throw ends the login chain
            // whatever the player chooses.
            Singleton<UIManager>.Instance.ShowConform(() => { Application.OpenURL(download); Application.Quit(); }, "游戏版本过旧，是否前往更新？");
            Debug.Log("游戏版本过旧");
            throw new Exception("游戏版本过旧");
        }

        foreach(GameAnnouncementConfig announcement in  gameConfig.announcement)
        {
            string prefName = "announcement_"+ announcement.id;
            // An announcement shows when its version matches or is "*" and its PlayerPrefs flag is
            // still 0. Pressing yes sets the flag to 1, so it does not show again. An announcement
            // with no text for the current language shows nothing and stays unflagged.
            if ( ( Application.version.Equals(announcement.version) || "*".Equals(announcement.version)) && PlayerPrefs.GetFloat(prefName,0)==0)
            {
                string desc = announcement.GetDesc();
                if (!string.IsNullOrEmpty(desc))
                {
                    var popup= Singleton<UIManager>.Instance.ShowConform(null
                        , desc);
                    popup.transform.Find("Image_UI").Find("Button_Yes").GetComponent<Button>().onClick.AddListener(()=>
                    {
                        PlayerPrefs.SetFloat(prefName,1);
                        string url = announcement.GetURL();
                        
                        // url takes priority; copy reaches the clipboard only when url is empty.
                        if (!string.IsNullOrEmpty(url))
                        {
                            UniClipboard.SetText(url);
                            Singleton<UIManager>.Instance.ShowTips("已复制到剪贴板");
                        }
                        else
                        {
                            string copy = announcement.GetCopy();
                            if (!string.IsNullOrEmpty(copy))
                            {
                                UniClipboard.SetText(copy);
                                Singleton<UIManager>.Instance.ShowTips("已复制到剪贴板");
                            }
                        }
                        Destroy(popup);
                    });
                    Debug.Log(desc);
                }
            }
        }
    }
    public async Task GetAccountData()
    {
        try
        {
            IApiAccount account = await NakamaManager.Instance.Client.GetAccountAsync(NakamaManager.Instance.Session);
            this.user = account.User;
            // Overwrites only the fields present in the wallet JSON; the other fields keep their
            // values.
            JsonUtility.FromJsonOverwrite(account.Wallet,this.wallet);
        }
        catch (Exception)
        {
            // Any failure is replaced by a generic message and the original exception is dropped.
            throw new Exception("读取账号失败");
        }
    }

    public async Task GetOldCloudData()
    {
        try
        {
            await ReadDataFromServer(gameName, "old_cloud", this.oldCloudData);
        }
        catch (Exception)
        {
            throw new Exception("更新游戏数据失败");
        }
    }

    public async Task GetCloudData()
    {
        try
        {
            await ReadDataFromServer(gameName, "cloud", this.cloudData);
        }
        catch (Exception)
        {
            throw new Exception("更新游戏数据失败");
        }
    }

    public async Task<IApiStorageObjectAcks> SaveOldCloudData()
    {
        try
        {
            return await SaveDataToServer(gameName, "old_cloud", this.oldCloudData);
        }
        catch (Exception)
        {
            throw new Exception("保存游戏数据失败");
        }
    }
    
    public async Task<IApiRpc> SaveCloudData()
    {
        // The stored session token is sent inside the same JSON as the save data.
        this.cloudData.auth_token = PlayerPrefs.GetString(NakamaManager.SessionPrefName);
        string json = JsonUtility.ToJson(this.cloudData);
        return await NakamaManager.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".save_cloud", json);
    }
    public async Task ReadDataFromServer(string Collection, string Key, object obj)
    {
        // Without an object, client or session this returns without reading and leaves obj
        // unchanged.
        if (obj == null || NakamaManager.Instance.Client == null || NakamaManager.Instance.Session == null)
        {
            return;
        }
        IEnumerator<IApiStorageObject> iEnumerator = (await NakamaManager.Instance.Client.ReadStorageObjectsAsync(NakamaManager.Instance.Session, new List<IApiReadStorageObjectId> { new StorageObjectId { Collection = Collection, Key = Key, UserId = NakamaManager.Instance.Session.UserId } }.ToArray())).Objects.GetEnumerator();
        if (iEnumerator.MoveNext())
        {
            Debug.Log("ReadDataFromServer=>>>>>>>>>" + iEnumerator.Current.Value);
            // Only the first returned object is used. When nothing is stored under the key, obj
            // keeps its current values.
            JsonUtility.FromJsonOverwrite(iEnumerator.Current.Value, obj);
        }
    }
    public async Task<IApiStorageObjectAcks> SaveDataToServer<T>(string Collection, string Key, T obj)
    {
        // Returns null instead of writing when the client or session is missing, so callers get
        // null rather than acks.
        if (obj == null || NakamaManager.Instance.Client == null || NakamaManager.Instance.Session == null)
        {
            return null;
        }

        string json = JsonUtility.ToJson(obj);
        Debug.Log("SaveDataToServer=>>>>>>>>>" + json);
        return await NakamaManager.Instance.Client.WriteStorageObjectsAsync(NakamaManager.Instance.Session, new List<IApiWriteStorageObject>
        {
            new WriteStorageObject
            {
                Collection = Collection,
                Key = Key,
                Value = json
            }
        }.ToArray());
    }
    public bool IsMine(string id)
    {
        // Returns false for an empty id or before the account is loaded. After logout user is
        // null, so every id is rejected.
        return !string.IsNullOrEmpty(id) && Singleton<GameDataManager>.Instance.user != null && id.Equals(Singleton<GameDataManager>.Instance.user.Id);
    }
}
