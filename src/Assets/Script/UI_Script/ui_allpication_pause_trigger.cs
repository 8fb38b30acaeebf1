/*
 * When the app pauses, presses this object's Button only if the game has started, is not already
 * paused, and bGuideFirstCombat is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_allpication_pause_trigger : MonoBehaviour {
    public ctl_pve_game gameCTL;

    //アドバタイズメントの戦闘停止のみに使われます。
    void OnApplicationPause(bool pauseStatus) {
        Debug.Log("OnApplicationPause:" + pauseStatus);
        if (pauseStatus) {
            Button btn = GetComponent<Button>();
            if (btn != null && gameCTL != null) {
                //倒してボタンかヘルプボタンのとき
                if (!gameCTL.bGameIsPause && gameCTL.gGameStart && gameCTL.bGuideFirstCombat) {
                    btn.onClick.Invoke();
                }
            }
        }
    }
}
