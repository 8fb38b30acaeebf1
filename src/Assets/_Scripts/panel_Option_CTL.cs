/*
 * Runs the options panel both in a game and outside one. A non-null gameCTLObj marks in-game use:
 * pause calls go to its IOptionCTL component, and the Main Menu and Restart buttons stay visible.
 * Going to the main menu unpauses, shows a fade-out object and loads the title scene through the
 * loading screen one second later. The panel also sets NEW labels from saved lists, saves the
 * credit name on every edit and opens external pages.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

	
public class panel_Option_CTL : MonoBehaviour {
	public GameObject gameCTLObj;
	public GameObject btn_mainMenu;
	public GameObject btn_restart;
	public GameObject btn_bahamut;

	public panel_MonBook_CTL monbookCTL;
	public panel_WorldStory_CTL worldstoryCTL;

	public UnityEngine.UI.Text newLabel_Story;
	public UnityEngine.UI.Text newLabel_Monsterbook;

	public GameObject obj_fadeOut;

	public GameObject obj_googlePlayGameBtn;	// 為了需要參照google play game,保留此按鈕

	public UnityEngine.UI.InputField inputField_player_credit_name;


	void Start(){
		// Outside a game, Main Menu and Restart are hidden; the forum button stays only when the
		// current language is exactly "Chinese (Traditional)".
		if( gameCTLObj == null ) {
			btn_mainMenu.SetActive(false);
			btn_restart.SetActive(false);

			if( I2.Loc.LocalizationManager.CurrentLanguage != "Chinese (Traditional)"
				&& btn_bahamut != null ) {
				btn_bahamut.SetActive(false);
			}
		} else {
			// In a game, the forum button is always hidden.
			btn_bahamut.SetActive(false);
		}

		if( obj_googlePlayGameBtn != null ) {
			obj_googlePlayGameBtn.SetActive(true);
		}


		if( inputField_player_credit_name != null ) {
			// The input field starts with the saved credit name.
			inputField_player_credit_name.text = GS.getString( GS.DB_STRING_PLAYER_CREDIT_NAME );
		}

	}

	public void pauseGame() {
		if( gameCTLObj != null ) {
			// The game controller object must carry a component that implements IOptionCTL.
			gameCTLObj.GetComponent<panel_Option_CTL.IOptionCTL>().pauseGame();
		}
	}

	public void unPauseGame() {
		if( gameCTLObj != null ) {
			gameCTLObj.GetComponent<panel_Option_CTL.IOptionCTL>().unPauseGame();
		}
	}

	public void mainMenu()
	{
        // Invoke's delay counts scaled time; the game is unpaused before the scene change is
        // scheduled.
        unPauseGame();

		obj_fadeOut.SetActive(true);

		Invoke( "doBtn_MainMenu", 1.0f );
	}

	void doBtn_MainMenu() {
		model_GV.enterLoadingScreen( model_GV.Scene_Title );
	}
		

	public void updateNewLabel() {
		// If either label is unassigned, neither is updated.
		if( newLabel_Story == null || newLabel_Monsterbook == null ) {
			return;
		}
		List<int> newStoryList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_WORLDSTORY );
		// A label is shown whenever its saved list has any entries, whatever they are.
		if( newStoryList.Count > 0 ) {
			newLabel_Story.enabled = true;
		} else {
			newLabel_Story.enabled = false;
		}

		List<int> newMBList = GS.getIntList( GS.DB_INTARY_OWNED_NEW_MONSTERBOOK );
		if( newMBList.Count > 0 ) {
			newLabel_Monsterbook.enabled = true;
		} else {
			newLabel_Monsterbook.enabled = false;
		}
	}


	/// <summary>
	/// Game controllers implement this so the options panel can pause and resume them without
	/// knowing their type.
	/// </summary>
	public interface IOptionCTL {
		void pauseGame();
		void unPauseGame();
	}

	public void onPlayerCreditFieldChange( string str ) {
		// Saves the field text as given on every call, with no trimming or checks.
		GS.saveString( str, GS.DB_STRING_PLAYER_CREDIT_NAME );
	}

	public void openRuneRebirthStore() {
		Application.OpenURL("market://details?id=com.example.runerebirth");
	}

	public void twitterLink() {
		Application.OpenURL("https://mobile.twitter.com/ExampleGameStudio");
	}

	public void melvivioFB() {
		Application.OpenURL("https://m.facebook.com/examplegamestudio");
	}

    public void bahamutLink(){
        Application.OpenURL("https://forum.gamer.com.tw/A.php?bsn=34666");
    }

}
