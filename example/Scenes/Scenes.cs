// Registers the scene builders, in build order. Title and Combat_PvE are built in parts, one file a part.
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.RegisterScene(model_GV.Scene_Logo, Logo);
        SceneManager.RegisterScene(model_GV.Scene_Loading, Loading);
        SceneManager.RegisterScene(model_GV.Scene_Guide, GuideTalk);
        SceneManager.RegisterScene(model_GV.Scene_Title, Title);
        SceneManager.RegisterScene(model_GV.Scene_PvE, CombatPvE);
        SceneManager.RegisterScene(model_GV.Scene_PvP_Local, CombatPvPLocal);
        // the game's localizable fonts (Txt)
        foreach (var f in new[] { "GenJyuuGothicX-Bold", "SourceHanSansTC-Regular" }) Resources.Register("Font/" + f, new Font { name = f });
    }

    // The scene being built, for the builders of its parts.
    static ctl_title title;
    static ctl_pve_game pve;
    static Transform canvas;

    static void Title()
    {
        TitleBase();
        TitleCollection();
        TitleCharacter();
        TitleShop();
        TitleOptions();
        TitleExtras();
    }
    static partial void TitleCollection();
    static partial void TitleCharacter();
    static partial void TitleShop();
    static partial void TitleOptions();
    static partial void TitleExtras();

    static void CombatPvE()
    {
        PvEBase();
        PvEResult();
        PvEOptions();
    }
    static partial void PvEResult();
    static partial void PvEOptions();
}
