/*
 * Sets up the title-screen class choice. btn_game_mode holds one class, starts the game with it
 * through ctl_title, and greys out its text when disabled. panel_select_game_class reads how many
 * classes are unlocked and in which saved order (class 01 to 03). It puts the unlocked classes on
 * the first buttons and the rest of fighter, shaman and wizard after them. Locked buttons are
 * disabled and the message for the next unlock is shown. Finally it fades the panel in.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class btn_game_mode : MonoBehaviour{
	public ctl_title titleCTL;
	public GS.CHAR_CLASS myClass;
	public Text myText;

	public void onClick() {
		titleCTL.startGame(myClass);
	}

	public void switchBtn( bool sw ) {
		GetComponent<Button>().interactable = sw;
		if( sw ) {
			myText.color = Color.white;
		} else {
			myText.color = Color.gray;
		}
	}

}


public class panel_select_game_class : MonoBehaviour {

	public Text text_btn_01;
	public Text text_btn_02;
	public Text text_btn_03;

	public GameObject container_unlock_2nd_class;
	public Text text_unlock_2nd_class;
	public Text text_unlock_2nd_class_sub;

	public GameObject container_unlock_3rd_class;
	public Text text_unlock_3rd_class;
	public Text text_unlock_3rd_class_sub;

	public btn_game_mode[] gameModeBtns;

	// Use this for initialization
	public void displayGameStartPanel() {
		// Removing the unlocked classes leaves the locked ones in fighter, shaman, wizard order;
		// if class 01 is shaman, the list becomes fighter, wizard.
		List<GS.CHAR_CLASS> classList = new List<GS.CHAR_CLASS>();
		classList.Add( GS.CHAR_CLASS.CLASS_FIGHTER );
		classList.Add( GS.CHAR_CLASS.CLASS_SHAMAN );
		classList.Add( GS.CHAR_CLASS.CLASS_WIZARD );

		GS.CHAR_CLASS c_01 = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_01 );

		classList.Remove( c_01 );

		// Both unlock messages start hidden; at most one is shown below.
		container_unlock_2nd_class.SetActive( false );
		container_unlock_3rd_class.SetActive( false );

		// One unlocked class: only the first button is enabled, and the message for unlocking a
		// second class is shown.
		if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 1 ) {		
			text_btn_01.text = getGameModeName( c_01 );
			text_btn_02.text = getGameModeName( classList[0] );
			text_btn_03.text = getGameModeName( classList[1] );


			gameModeBtns[0].myClass = c_01;
			gameModeBtns[0].switchBtn( true );

			gameModeBtns[1].myClass = classList[0];
			gameModeBtns[1].switchBtn( false );

			gameModeBtns[2].myClass = classList[1];
			gameModeBtns[2].switchBtn( false );

			string msg = "MESSAGE_UNLOCK_NEW_CLASS_RANK";
			string gTxt = I2.Loc.ScriptLocalization.Get( msg );
			// The <class> and <rank> tokens are replaced with the class name and its current
			// player level in MODE_HUNDRED.
			gTxt = gTxt.Replace( "<class>" , model_GV.getClassName(c_01) );
			gTxt = gTxt.Replace( "<rank>" , model_GV.getPlayerLv( GS.GAME_MODE.MODE_HUNDRED, c_01 ).ToString() );
			text_unlock_2nd_class.text = gTxt;

			msg = "MESSAGE_UNLOCK_NEW_CLASS_RANK_SUB";
			gTxt = I2.Loc.ScriptLocalization.Get( msg );
			// The sub message's <rank> is the unlock threshold UNLOCK_CLASS_RANK, not the player's
			// level.
			gTxt = gTxt.Replace( "<rank>" , model_GV.UNLOCK_CLASS_RANK.ToString() );
			text_unlock_2nd_class_sub.text = gTxt;


			container_unlock_2nd_class.SetActive( true );
		} else if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 2 ) {
			GS.CHAR_CLASS c_02 = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_02 );
			classList.Remove( c_02 );

			text_btn_01.text = getGameModeName( c_01 );
			text_btn_02.text = getGameModeName( c_02 );
			text_btn_03.text = getGameModeName( classList[0] );


			gameModeBtns[0].myClass = c_01;
			gameModeBtns[0].switchBtn( true );

			gameModeBtns[1].myClass = c_02;
			gameModeBtns[1].switchBtn( true );

			gameModeBtns[2].myClass = classList[0];
			gameModeBtns[2].switchBtn( false );

			string msg = "MESSAGE_UNLOCK_NEW_CLASS_RANK";
			string gTxt = I2.Loc.ScriptLocalization.Get( msg );
			gTxt = gTxt.Replace( "<class>" , model_GV.getClassName(c_02) );
			gTxt = gTxt.Replace( "<rank>" , model_GV.getPlayerLv( GS.GAME_MODE.MODE_HUNDRED, c_02 ).ToString() );
			text_unlock_3rd_class.text = gTxt;

			msg = "MESSAGE_UNLOCK_NEW_CLASS_RANK_SUB";
			gTxt = I2.Loc.ScriptLocalization.Get( msg );
			gTxt = gTxt.Replace( "<rank>" , model_GV.UNLOCK_CLASS_RANK.ToString() );
			text_unlock_3rd_class_sub.text = gTxt;


			container_unlock_3rd_class.SetActive( true );
		} else if( GS.getInt( GS.DB_INT_CLASS_TOTAL_NUMBER ) == 3 ) {
			GS.CHAR_CLASS c_02 = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_02 );
			GS.CHAR_CLASS c_03 = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_03 );

			gameModeBtns[0].myClass = c_01;
			gameModeBtns[0].switchBtn( true );

			gameModeBtns[1].myClass = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_02 );
			gameModeBtns[1].switchBtn( true );

			gameModeBtns[2].myClass = (GS.CHAR_CLASS)GS.getInt( GS.DB_INT_CLASS_03 );
			gameModeBtns[2].switchBtn( true );


			text_btn_01.text = getGameModeName( c_01 );
			text_btn_02.text = getGameModeName( c_02 );
			text_btn_03.text = getGameModeName( c_03 );
		}


		// The panel fades in after the buttons are filled, whatever the count was.
		this.GetComponent<ui_panel_fade>().enabelPanel();
	}


	public void pressBtn01() {
	}

	public void pressBtn02() {
	}

	public void pressBtn03() {
	}

	void pressBtn( int c ) {
	}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Maps a class to its localization key and returns the translated mode name.
	/// </summary>
	string getGameModeName( GS.CHAR_CLASS c ) {
		string gTxt = string.Empty;

		switch (c) {
		case GS.CHAR_CLASS.CLASS_FIGHTER:
			gTxt = "SINGLEPLAYER_FIGHTER";
			break;
		case GS.CHAR_CLASS.CLASS_SHAMAN:
			gTxt = "SINGLEPLAYER_SHAMAN";
			break;
		case GS.CHAR_CLASS.CLASS_WIZARD:
			gTxt = "SINGLEPLAYER_WIZARD";
			break;
		}

		gTxt = I2.Loc.ScriptLocalization.Get( gTxt );
		return gTxt;
	}
}
