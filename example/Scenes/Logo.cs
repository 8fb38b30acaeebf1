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
        menu.obj_language = logo.transform.Find("LogoImage").gameObject;
        logo.languageMenu = menu;
        Txt("Title", menu.transform, "Language");
        Txt("Text", Kit.Button("English", menu.transform, menu, "setEN").transform, "English");
        Txt("Text", Kit.Button("ChineseTraditional", menu.transform, menu, "setTC").transform, "繁體中文");
        Txt("Text", Kit.Button("ChineseSimplified", menu.transform, menu, "setSC").transform, "简体中文");
        Txt("Text", Kit.Button("Russian", menu.transform, menu, "setRU").transform, "Русский");
    }

    static void Loading()
    {
        var canvas = Kit.Obj("Canvas");
        Kit.Add<obj_loading_screen>("LoadingScreen", canvas.transform);
        Kit.Text("Text", canvas.transform.Find("LoadingScreen"), "Loading...");
    }
}
