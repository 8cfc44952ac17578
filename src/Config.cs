/*
 * The first GameConfig to wake loads the language setting, then runs Configure on every
 * ConfigBehaviour on its own GameObject. Any later GameConfig just destroys itself, because the
 * static flag stays cleared.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour
{

    static bool needConfig = true;

    void Awake()
    {
        if (!needConfig)
        {
            Destroy(this.gameObject);
            return;
        }
        needConfig = false;
        LanguageSettingBehaviour.LoadLanguage();
        var cfgs = GetComponents<ConfigBehaviour>();
        foreach (var cfg in cfgs)
        {
            cfg.Configure();
        }
        Destroy(this.gameObject);
    }
}
public abstract class ConfigBehaviour : MonoBehaviour
{
    public abstract void Configure();
}
