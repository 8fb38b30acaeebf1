// The Logo and Loading scenes.
using UnityEngine;

public static partial class Scenes
{
    static void Logo()
    {
        var canvas = Kit.Obj("Canvas");
        var logo = Kit.Add<ctl_logo>("Logo", canvas.transform);
        Kit.Add<UnityEngine.UI.Image>("LogoImage", logo.transform, false);
        var menu = Kit.Add<panel_language_setting>("LanguageMenu", canvas.transform, false);
        menu.bIsLogoMenu = true;
        // Find looks up the LogoImage child by name under the logo, so the name must match the one
        // given above.
        menu.obj_language = logo.transform.Find("LogoImage").gameObject;
        logo.languageMenu = menu;
        Txt("Title", menu.transform, "Language");
        Languages(menu);
    }

    static void Loading()
    {
        var canvas = Kit.Obj("Canvas");
        Kit.Add<obj_loading_screen>("LoadingScreen", canvas.transform);
        // Find locates the loading screen just added, and the text goes under it.
        Kit.Text("Text", canvas.transform.Find("LoadingScreen"), "Loading...");
    }
}
