// Title part (issue 11): guide hint, background-unlock, Google Play and outsider panels, leaderboard, game title, test, reset and ad buttons.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the guide-hint panel, the background-unlock, Google Play and outsider panels, and the
    /// title's click handlers, then adds the test buttons and binds close buttons to the back key.
    /// </summary>
    static partial void TitleExtras()
    {
        var hint = Kit.Add<ctl_guide_hint>("guideHintPanel", canvas, false);
        var fade = hint.gameObject.AddComponent<ui_panel_fade>();
        hint.myAM = title.myAM;
        hint.textHintAry = new Text[3];
        // All three hint texts start disabled; slot i gets child hint(i+1) and term
        // GUIDE_HINT_0(i+1), so i = 0 gives hint1 with GUIDE_HINT_01.
        for (int i = 0; i < 3; i++) (hint.textHintAry[i] = Txt("hint" + (i + 1), hint.transform, Loc("GUIDE_HINT_0" + (i + 1)))).enabled = false;
        hint.btnNext = Btn("next", hint.transform, hint, "nextHint").gameObject;
        var yes = Btn("yes", hint.transform, fade, "disablePanel", false);
        var guide = canvas.GetComponentInChildren<ui_game_guide>(true);
        // The yes button opens the game guide only when one already exists under the canvas,
        // inactive ones included; otherwise it just closes the hint.
        if (guide != null) yes.onClick.AddPersistentListener(guide.GetComponent<ui_panel_fade>(), "enabelPanel");
        var no = Btn("no", hint.transform, fade, "disablePanel", false);
        no.gameObject.AddComponent<ui_close_button>();
        // Both answers also call clearGSFlag, after the panel-closing listener each got when it
        // was made.
        foreach (var b in new[] { yes, no }) b.onClick.AddPersistentListener(hint, "clearGSFlag");
        hint.btnYes = yes.gameObject;
        hint.btnNo = no.gameObject;
        title.guideHintPanel = Kit.Fill(hint);

        title.backgroundUnlockPanel = TermPanel("backgroundUnlockPanel", "NEW_BACKGROUND_UNLOCK");
        var gp = title.googlePlayGamePanel = TermPanel("googlePlayGamePanel", "GOOGLE_PLAY_GAMES");
        Btn("logout", gp.transform, title, "pressLogoutBtn").onClick.AddPersistentListener(gp, "disablePanel");
        title.outsiderTransferPanel = Kit.Add<ui_panel_fade>("outsiderTransferPanel", canvas, false);
        Txt("text", title.outsiderTransferPanel.transform, Loc("OUTSIDER_TRANSFER"));

        Click(title.btn_leaderboard, title, "btnLeaderboard");
        Click(title.btn_outsiderGate, title, "outsiderTransferBtn");
        // Reuses an obj_game_title already on the title image and adds one only when there is
        // none.
        var gameTitle = title.title_image.GetComponent<obj_game_title>() ?? title.title_image.gameObject.AddComponent<obj_game_title>();
        gameTitle.titleCTL = title;
        gameTitle.myAM = title.myAM;
        // The body has gravity turned off, so it does not make the title fall.
        gameTitle.myRigidbody = gameTitle.gameObject.AddComponent<Rigidbody>();
        gameTitle.myRigidbody.useGravity = false;
        gameTitle.clickShake = Kit.Tween(gameTitle.gameObject, DOTweenAnimationType.PunchScale, new Vector3(0.1f, 0.1f, 0), "", 0.3f, false);
        Click(title.title_image, gameTitle, "kickShake");

        var test = Kit.Obj("test", canvas).transform;
        for (int i = 1; i <= 3; i++)
            foreach (var rank in new[] { "Rank9", "Rank49" }) Kit.Button("TEST_setClass" + i + rank, test, title, "TEST_setClass" + i + rank);
        foreach (var m in new[] { "give1000Gold", "resetData" }) Kit.Button(m, test, title, m);
        // The flag goes where Btn passes its active argument, so these ad buttons start active
        // only while GS.TEST_FLAG_ADMOB_DEBUG is true.
        foreach (var m in new[] { "showAD", "showRewardAD" }) Kit.Button(m, test, title, m, GS.TEST_FLAG_ADMOB_DEBUG);
        // Runs last so that every close button made above, including the hint's no button, is
        // bound to the back-key controller.
        BackKey();
    }

    /// <summary>
    /// An inactive fading panel holding the localized term, given a close button by Panel.
    /// </summary>
    static ui_panel_fade TermPanel(string name, string term)
    {
        var p = Kit.Add<ui_panel_fade>(name, canvas, false);
        Txt("text", p.transform, Loc(term));
        return Panel(p);
    }

    /// <summary>
    /// Adds the listener to t's Button, adding a Button first when t has none.
    /// </summary>
    static void Click(Transform t, Object target, string method) =>
        (t.GetComponent<Button>() ?? t.gameObject.AddComponent<Button>()).onClick.AddPersistentListener(target, method);
}
