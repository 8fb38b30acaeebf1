// Combat_PvE part (issue 9): the option panel that pauses the combat (resume, main menu), its option button with the pause trigger; shared with Combat_PvP_Local.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void PvEOptions()
    {
        CombatOptions(pve.gameObject, pve.optionButton).gameObject.AddComponent<ui_allpication_pause_trigger>().gameCTL = pve;
    }

    // A combat's option panel: its option button pauses the game and opens the panel; the back key.
    static Button CombatOptions(GameObject game, Transform optionButton)
    {
        var opt = Options(game);
        var open = optionButton.GetComponent<Button>();
        open.onClick.AddPersistentListener(opt, "pauseGame");
        open.onClick.AddPersistentListener(opt.GetComponent<ui_panel_fade>(), "enabelPanel");
        BackKey();
        return open;
    }
}
