using Nakama;
using UnityEngine;

#if UNITY_WEBGL && !UNITY_EDITOR
using NakamaRuntime;
#endif

public class NakamaConfig : ConfigBehaviour
{
    public bool isUseDebugServer = false;
    public NakamaConfigData mainServerConfig;
    public NakamaConfigData debugServerConfig;

    public override void Configure()
    {
        if (isUseDebugServer && GameUtil.IsUnityDevelopmentBuild())
        {
            Singleton<NakamaManager>.Instance.newClient(debugServerConfig);
        }
        else
        {
            Singleton<NakamaManager>.Instance.newClient(mainServerConfig);
        }
    }
}
