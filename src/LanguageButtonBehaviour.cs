using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageButtonBehaviour : MonoBehaviour
{
	public void SaveLanguage(string language)
	{
		// This is used in a button, the panel menu is separated 
		LanguageSettingBehaviour.lastLanguageName = language;

 		LanguageSettingBehaviour.SaveLanguage();
 		// The game is saved before the scene reload so the loaded Scene_Main starts from saved
 		// state.
 		C_SaveLoad.toSaveGame(false, false);
 		SceneManager.LoadScene("Scene_Main");
	}	
}
