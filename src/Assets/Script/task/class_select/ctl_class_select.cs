/*
 * Runs a class-selection window for three classes, all indexed 0 fighter, 1 shaman, 2 wizard.
 * setupClassSelectDisplay reads the three saved class slots, shows the window and selects a
 * starting class. selectClass then uses that same index to swap the icons, the sigil, the
 * localized texts and the indicator position, so every parallel array must hold three entries in
 * the same order. displayClassSelectConfirm and confirmSelectedClass fill their panels by
 * replacing "<class>" in a localized template. The confirm step does not save the class itself: it
 * hands the slot number, class type and storage key to the guide talk panel, and
 * closeClassConfirmWindow passes control back to that panel.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ctl_class_select : MonoBehaviour 
{
	public Image			 img_class_icon;
	public Sprite[]			 sprite_class_icon;
	public GameObject[]		 obj_class_sigil;
	
	public Transform[]		 	classBtns;
	public Transform			selectIndicator;

	public Text				text_class_description;
	/// <summary>
	/// Localization keys indexed by class index, parallel to the other per-class arrays.
	/// </summary>
	private string[]		str_class_description = { "TEXT_FIELD_DES_FIGHT", "TEXT_FIELD_DES_SHAMAN", "TEXT_FIELD_DES_WIZARD" };
	
	public Image			img_skill_icon;
	public Sprite[]			sprite_skill_icon;
	public Text				text_skill_name;
	private string[]		str_skill_name = { "STORY_SKILL_FIGHTER_N", "STORY_SKILL_SHAMAN_N", "STORY_SKILL_WIZARD_N" };
	public Text				text_skill_description;
	private string[]		str_skill_description = { "STORY_SKILL_FIGHTER_D", "STORY_SKILL_SHAMAN_D", "STORY_SKILL_WIZARD_D" };
	public Text				text_skill_note;
	private string[]		str_skill_note = { "STORY_SKILL_FIGHTER_NOTE", "STORY_SKILL_SHAMAN_NOTE", "STORY_SKILL_WIZARD_NOTE" };
	/// <summary>
	/// Index of the class shown now; the confirm methods read it, so selectClass must have run
	/// first, which setupClassSelectDisplay ensures.
	/// </summary>
	private int 			currentSelectedClass;
	private string[]		class_name = { "CLASS_FIHTER", "CLASS_SHAMAN", "CLASS_WIZARD" };
	/// <summary>
	/// Converts the class index into the enum value queued for saving in confirmSelectedClass.
	/// </summary>
	private GS.CHAR_CLASS[]	class_enum = { GS.CHAR_CLASS.CLASS_FIGHTER, GS.CHAR_CLASS.CLASS_SHAMAN, GS.CHAR_CLASS.CLASS_WIZARD };

	public Text				text_class_select_confirm;
	public Text				text_class_select_confirm2;
	public Text				text_class_select_confirmSub;
	public ui_panel_fade	classSelectConfirmPanel;

	public Text				text_class_select_done;
	public ui_panel_fade	classSelectDontPanel;

	public ctl_guide_talk	guideTalkPancel;
    public GameObject       btn_unlockClass;
    public GameObject       btn_classAlreadyUnlock;

	/// <summary>
	/// Saved slot values read in setupClassSelectDisplay; selectClass compares the chosen index
	/// against them.
	/// </summary>
	private int	class1;
	private int	class2;
	private int	class3;

	////////////////////// Class select 視窗
	public void setupClassSelectDisplay(int c)
	{
		// Read before selectClass runs, because selectClass relies on these values to decide which
		// unlock button to show.
		class1 = GS.getInt( GS.DB_INT_CLASS_01 );
		class2 = GS.getInt( GS.DB_INT_CLASS_02 );
		class3 = GS.getInt( GS.DB_INT_CLASS_03 );
		
		this.gameObject.SetActive( true );
		selectClass( c );
	}

	public void selectFighter()
	{
		selectClass( 0 );
	}
	public void selectShaman()
	{
		selectClass( 1 );
	}
	public void selectWizard()
	{
		selectClass( 2 );
	}
	private void selectClass(int c)
	{
        // If the index equals any saved slot value, the already-unlocked button is shown and the
        // unlock button is hidden; otherwise the reverse.
        if( c==class1 || c==class2 || c==class3 )
        {
            btn_unlockClass.SetActive( false );
            btn_classAlreadyUnlock.SetActive( true );
        }
        else
        {
            btn_unlockClass.SetActive( true );
            btn_classAlreadyUnlock.SetActive( false );
        }

		currentSelectedClass = c;
		img_class_icon.sprite = sprite_class_icon[ c ];
		img_skill_icon.sprite = sprite_skill_icon[ c ];

		// Hides every sigil first so only the selected one stays visible.
		foreach( GameObject go in obj_class_sigil )
		{
			go.SetActive( false );
		}
		obj_class_sigil[ c ].SetActive( true );

		text_class_description.text = ScriptLocalization.Get( str_class_description[ c ] );
		
		text_skill_name.text = ScriptLocalization.Get( str_skill_name[ c ] );
		text_skill_description.text = ScriptLocalization.Get( str_skill_description[ c ] );
		text_skill_note.text = ScriptLocalization.Get( str_skill_note[ c ] );

		// Moves the selection indicator under the chosen class button.
		model_GV.resetParent( selectIndicator, classBtns[ c ] );
	}

	public void displayClassSelectConfirm()
	{
		// A total of 0 means this is the first class: its template goes into the first confirm
		// text and the text visibility is left as it is. Otherwise the second template goes into
		// confirm2, which becomes the only one of the three texts still enabled.
		if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 0 )
		{
			string s = ScriptLocalization.Get( "STORY_CLASS1_CONFIRM" );
			string className = ScriptLocalization.Get( class_name[ currentSelectedClass ] );
			// Replaces every "<class>" in the template with the localized class name.
			s = s.Replace( "<class>", className );
			text_class_select_confirm.text = s;
		}
		else //class2 裡不會有class3
		{
			string s = ScriptLocalization.Get( "STORY_CLASS23_CONFIRM" );
			string className = ScriptLocalization.Get( class_name[ currentSelectedClass ] );
			s = s.Replace( "<class>", className );
			text_class_select_confirm2.text = s;

			text_class_select_confirm2.enabled = true;
			text_class_select_confirmSub.enabled = false;
			text_class_select_confirm.enabled = false;
		}

		classSelectConfirmPanel.enabelPanel();
	}

	public void confirmSelectedClass()
	{
		// The confirm panel is closed before the done panel opens, so the two never show together.
		classSelectConfirmPanel.disablePanel();
		string s = ScriptLocalization.Get( "STORY_CLASS_SELECT_DONE" );
		string className = ScriptLocalization.Get( class_name[ currentSelectedClass ] );
		s = s.Replace( "<class>", className );
		text_class_select_done.text = s;
		classSelectDontPanel.enabelPanel();
		guideTalkPancel.myAM.playSound( guideTalkPancel.myAM.classSelectDone );

		// The saved class count picks the slot to fill: 0 queues slot 1 with DB_INT_CLASS_01, 1
		// queues slot 2, and 2 queues slot 3. Any other count queues nothing and leaves
		// bToSaveClassFlag as it was.
		if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 0 )
		{
			guideTalkPancel.toSaveClassNumber = 1;
			guideTalkPancel.toSaveClassType = (int)class_enum[ currentSelectedClass ];
			guideTalkPancel.toSaveClassDBString = GS.DB_INT_CLASS_01;
			guideTalkPancel.bToSaveClassFlag = true;
		}
		else if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 1 )
		{
			guideTalkPancel.toSaveClassNumber = 2;
			guideTalkPancel.toSaveClassType = (int)class_enum[ currentSelectedClass ];
			guideTalkPancel.toSaveClassDBString = GS.DB_INT_CLASS_02;
			guideTalkPancel.bToSaveClassFlag = true;
		}
		else if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 2 )
		{
			guideTalkPancel.toSaveClassNumber = 3;
			guideTalkPancel.toSaveClassType = (int)class_enum[ currentSelectedClass ];
			guideTalkPancel.toSaveClassDBString = GS.DB_INT_CLASS_03;
			guideTalkPancel.bToSaveClassFlag = true;
		}
	}

	public void closeClassConfirmWindow()
	{
		// Completion is handled by the guide talk panel's selectFirstClassDone.
		guideTalkPancel.selectFirstClassDone();
	}
}
