using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageDialogBehaviour : MonoBehaviour
{

	public void ButtonYes()
	{
		// This is used in a button, the panel menu is separated 
		LanguageSettingBehaviour.SaveLanguage();
		// Saves whatever lastLanguageName already holds; nothing is stored if it is empty.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_null");
	}

}
