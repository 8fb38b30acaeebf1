// The GuideTalk scene: the story talks, the class select window and the question panel.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void GuideTalk()
    {
        // The controller sits on the root Canvas object itself, so root is its own transform.
        var ctl = Kit.Add<ctl_guide_talk>("Canvas");
        var root = ctl.transform;
        var am = Kit.Add<AM_GuideTalk>("AM", root);
        am.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm_guide" };
        // With a count of 2, Clips adds the number to each name: npc01_1 and npc01_2.
        ctl.npcSndArray01 = Kit.Clips("npc01_", 2);
        ctl.npcSndArray02 = Kit.Clips("npc02_", 2);
        ctl.myAM = Kit.Fill(am);
        ctl.imgBackground = Kit.Add<Image>("Background", root);
        // Each portrait starts disabled and carries its own Canvas component.
        Image Portrait(string n) { var p = Kit.Add<Image>(n, root); p.enabled = false; p.gameObject.AddComponent<Canvas>(); return p; }
        ctl.imgPortrait01 = Portrait("Portrait01");
        ctl.imgPortrait02 = Portrait("Portrait02");
        GameObject Particle(string n) => Kit.Add<ParticleSystem>(n, root, false).gameObject;
        ctl.dazeParticle = Particle("DazeParticle");
        ctl.newClassParticle = Particle("NewClassParticle");
        ctl.gateParticle = Particle("GateParticle");

        // The talk window starts hidden; its Skip button calls ctl's skipBtn by name.
        var talk = ctl.talkWindow = Kit.Obj("Talk", root, false);
        ctl.text_speaker = Kit.Text("Speaker", talk.transform);
        ctl.text_content = Kit.Text("Content", talk.transform);
        ctl.skipBtnUI = Kit.Button("Skip", talk.transform, ctl, "skipBtn");
        ctl.obj_finger = Kit.Obj("Finger", talk.transform, false);

        var cs = Kit.Add<ctl_class_select>("ClassSelect", root, false);
        ctl.classSelectWindow = cs.gameObject;
        cs.guideTalkPancel = ctl;
        cs.classBtns = new Transform[3];
        cs.obj_class_sigil = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Button i is named after classNames[i] and calls "select" plus that name on cs. Each
            // of the first three class names must therefore match a select method on
            // ctl_class_select.
            cs.classBtns[i] = Kit.Button(classNames[i], cs.transform, cs, "select" + classNames[i]).transform;
            cs.obj_class_sigil[i] = Kit.Obj(classNames[i] + "Sigil", cs.transform, false);
        }
        cs.sprite_class_icon = Blanks("class_icon_");
        cs.sprite_skill_icon = Blanks("skill_icon_");
        cs.selectIndicator = Kit.Obj("SelectIndicator", cs.transform).transform;
        cs.btn_unlockClass = Kit.Button("Unlock", cs.transform, cs, "displayClassSelectConfirm").gameObject;
        cs.btn_classAlreadyUnlock = Kit.Text("AlreadyUnlocked", cs.transform, "Unlocked").gameObject;
        var confirm = cs.classSelectConfirmPanel = Kit.Add<ui_panel_fade>("Confirm", cs.transform, false);
        cs.text_class_select_confirm = Kit.Text("Text", confirm.transform);
        cs.text_class_select_confirm2 = Kit.Text("Text2", confirm.transform);
        cs.text_class_select_confirmSub = Kit.Text("Sub", confirm.transform);
        // Yes calls confirmSelectedClass on cs, while No calls disablePanel on the confirm panel
        // itself.
        Kit.Button("Yes", confirm.transform, cs, "confirmSelectedClass");
        Kit.Button("No", confirm.transform, confirm, "disablePanel");
        var done = cs.classSelectDontPanel = Kit.Add<ui_panel_fade>("Done", cs.transform, false);
        cs.text_class_select_done = Kit.Text("Text", done.transform);
        Kit.Button("OK", done.transform, cs, "closeClassConfirmWindow");
        Kit.Fill(cs);

        var q = ctl.questionPanel = Kit.Add<ctl_question_panel>("Question", root, false);
        q.gameObject.AddComponent<ui_panel_fade>();
        q.talkCTL = ctl;
        q.text_question_content = Kit.Text("Text", q.transform);
        q.text_answer_ary = new Text[5];
        for (int i = 0; i < 5; i++)
            q.text_answer_ary[i] = Kit.Text("Text", Kit.Button("Answer" + (i + 1), q.transform, q, "answer0" + (i + 1)).transform);

        ctl.imgFade = Kit.Add<Image>("Fade", root, false).gameObject;
        // Filled last, so only ctl's still-empty engine fields get blank objects.
        Kit.Fill(ctl);
    }
}
