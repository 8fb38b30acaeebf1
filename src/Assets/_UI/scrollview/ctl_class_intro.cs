/*
 * Shows the intro for one of three classes: the class icon, the skill icon, a sigil and localized
 * texts. The public select methods map fighter, shaman and wizard to indices 0, 1 and 2.
 * selectClass uses that index for every array, both here and in the inspector, so all of them must
 * list the classes in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ctl_class_intro : MonoBehaviour {
    public Image img_class_icon;
    public Sprite[] sprite_class_icon;
    public GameObject[] obj_class_sigil;
    public Text text_class_description;
    public Image img_skill_icon;
    public Sprite[] sprite_skill_icon;
    public Text text_skill_name;
    public Text text_skill_description;
    public Text text_skill_note;

    // string
    string[] str_class_description = { "TEXT_FIELD_DES_FIGHT", "TEXT_FIELD_DES_SHAMAN", "TEXT_FIELD_DES_WIZARD" };
    string[] str_skill_name =  { "STORY_SKILL_FIGHTER_N", "STORY_SKILL_SHAMAN_N", "STORY_SKILL_WIZARD_N" };
    string[] str_skill_description = { "STORY_SKILL_FIGHTER_D", "STORY_SKILL_SHAMAN_D", "STORY_SKILL_WIZARD_D" };
    string[] str_skill_note = { "STORY_SKILL_FIGHTER_NOTE", "STORY_SKILL_SHAMAN_NOTE", "STORY_SKILL_WIZARD_NOTE" };

    string[] class_name = { "CLASS_FIHTER", "CLASS_SHAMAN", "CLASS_WIZARD" };
    GS.CHAR_CLASS[] class_enum = { GS.CHAR_CLASS.CLASS_FIGHTER, GS.CHAR_CLASS.CLASS_SHAMAN, GS.CHAR_CLASS.CLASS_WIZARD };

    // variable
    int currentSelectedClass;

	// unlocked class
    int class1;
    int class2;
    int class3;

    /// <summary>
    /// Public entry points; panel_Character_CTL calls them when its class tab changes.
    /// </summary>
    public void selectFighter()
    {
        selectClass(0);
    }

    public void selectShaman()
    {
        selectClass(1);
    }

    public void selectWizard()
    {
        selectClass(2);
    }

    void selectClass(int c)
    {
        currentSelectedClass = c;
        
        // set class image
        img_class_icon.sprite = sprite_class_icon[c];

        // set skill image
        img_skill_icon.sprite = sprite_skill_icon[c];

        // set sigil
        foreach(GameObject g in obj_class_sigil)
        {
            // All sigils are hidden before the chosen one is shown, so only that one stays
            // visible.
            g.SetActive(false);
        }

        obj_class_sigil[c].SetActive(true);
        
        

        // set text
        text_class_description.text = ScriptLocalization.Get(str_class_description[c]);
        text_skill_name.text = ScriptLocalization.Get(str_skill_name[c]);
        text_skill_description.text = ScriptLocalization.Get(str_skill_description[c]);
        text_skill_note.text = ScriptLocalization.Get(str_skill_note[c]);
        
    }
}
