using UnityEngine;

public class ctl_logo : MonoBehaviour
{
    public panel_language_setting languageMenu;

    private bool bWaitLanguage = false;

    void Start()
    {
        if (GS.getBool(GS.DB_BOOL_SET_LANGUAGE) == false)
        {
            bWaitLanguage = true;
            languageMenu.gameObject.SetActive(true);
            return;
        }
        startGame();
    }

    // panel_language_setting saves DB_BOOL_SET_LANGUAGE when a language is tapped
    void Update()
    {
        if (bWaitLanguage && GS.getBool(GS.DB_BOOL_SET_LANGUAGE))
        {
            bWaitLanguage = false;
            startGame();
        }
    }

    // a language change lands here: the next text takes the new language's font
    void startGame()
    {
        model_GV.resetLocalizeFont();
        if (GS.getBool(GS.DB_BOOL_GUIDE_FIRST_COMBAT))
            model_GV.enterLoadingScreen(model_GV.Scene_Title);
        else
            model_GV.enterLoadingScreen(model_GV.Scene_Guide);
    }
}
