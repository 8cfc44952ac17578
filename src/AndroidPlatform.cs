/// <summary>
/// 安卓渠道。GOOGLEPLAY 渠道不显示幸运草购买。
/// </summary>
public enum AndroidPlatform
{
    NORMAL,
    GOOGLEPLAY
}
