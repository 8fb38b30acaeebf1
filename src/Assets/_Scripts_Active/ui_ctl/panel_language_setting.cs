/*
 * Sets the I2 Localization language from a button; outside the logo menu it reloads the logo
 * scene, while in the logo menu it saves a language-chosen flag and shows obj_language.
 */
using UnityEngine;

using I2.Loc;

public class panel_language_setting : MonoBehaviour {

	public bool bIsLogoMenu;
	public GameObject obj_language;
	public void setTC(){setLanguage("Chinese (Traditional)");}
	public void setSC(){setLanguage("Chinese (Simplified)");}
	public void setEN(){setLanguage("English");}
	public void setRU(){setLanguage("Russian");}

	private void setLanguage(string langString){
		LocalizationManager.CurrentLanguage = langString;
		if ( bIsLogoMenu == false ){
			model_GV.loadScene(model_GV.Scene_Logo);
		}else{
			GS.saveBool(true, GS.DB_BOOL_SET_LANGUAGE);
			obj_language.SetActive(true);
		}
	}
}
