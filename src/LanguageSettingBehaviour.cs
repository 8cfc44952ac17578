/*
 * Saves the chosen language in PlayerPrefs and applies it through the I2 LocalizationManager, and
 * provides a translation lookup that falls back to the raw term. Callers set lastLanguageName and
 * then call SaveLanguage, which stores the name and reads it back through LoadLanguage so the
 * change applies at once.
 */
using I2.Loc;
using UnityEngine;

public class LanguageSettingBehaviour : MonoBehaviour
{
	public static string LanguageNameKey = "LanguageName";
	public static string lastLanguageName = "";

	void Start ()
	{
        UpdateAllButtons();
 	}

	public static void SetLanguage(string LangName)
	{
		// A name the manager does not know is ignored, and the current language stays as it was.
		if (LocalizationManager.HasLanguage(LangName))
		{
			LocalizationManager.CurrentLanguage = LangName;
		}
	}

	public static void SaveLanguage()
	{
		if (string.IsNullOrEmpty(lastLanguageName)) return;
		PlayerPrefs.SetString(LanguageNameKey, lastLanguageName);
		LoadLanguage();
	}
 
    static public void LoadLanguage()
    {
        var Language = PlayerPrefs.GetString(LanguageNameKey);
        print("languageName:"+Language);
        if (LocalizationManager.HasLanguage(Language))
			LocalizationManager.CurrentLanguage = Language;
    }

	private void UpdateAllButtons()
	{
		var Language = PlayerPrefs.GetString(LanguageNameKey);
	}
}

public class LanguageUtils
{
	public static string GetTranslation(string Term, params object[] args)
	{
		string Translation;

		var validTerm = I2.Loc.I2Utils.GetValidTermName(Term);

		if (LocalizationManager.TryGetTranslation(validTerm.Trim(), out Translation)){
			return string.Format(Translation, args);
		}
        // If no translation is found, one leading category prefix is stripped, so
        // "SkillName/Fireball" becomes "Fireball". The result is still used as a format string, so
        // any literal braces in it must be doubled.
        Term = GetRemovePrefixString(Term, "SkillName/|SkillDesc/|Jak/|SoliderName/|SoliderDesc/|Weapon/|WeaponDesc/");

        return string.Format(Term, args);
	}

    public static string GetRemovePrefixString(string val, string str)
    {
        var regEx = "^(" + str + ")";
        return System.Text.RegularExpressions.Regex.Replace(val, regEx, "");
    }
}
