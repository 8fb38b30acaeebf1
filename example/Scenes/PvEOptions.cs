// Combat_PvE part (issue 9): the option panel that pauses the combat (resume, main menu), its option button with the pause trigger.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void PvEOptions()
    {
        var opt = Options(pve.gameObject);
        var open = pve.optionButton.GetComponent<Button>();
        open.onClick.AddPersistentListener(opt, "pauseGame");
        open.onClick.AddPersistentListener(opt.GetComponent<ui_panel_fade>(), "enabelPanel");
        open.gameObject.AddComponent<ui_allpication_pause_trigger>().gameCTL = pve;
        BackKey();
    }
}
