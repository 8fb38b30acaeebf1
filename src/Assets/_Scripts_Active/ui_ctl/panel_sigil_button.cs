/*
 * Lays out the sigil buttons of one class in one of four screen positions and supplies the random
 * sigil number for each class. setupDisplay shows the class's button object and reads that class's
 * saved position, then calls btn_SigilLocation. That method hides every position group, moves the
 * custom-layout buttons to their saved spots and activates the chosen group. Outside combat it
 * also clicks the first sigil button of each active entry. The numbers getQTEDice returns match
 * the button numbers ui_drag_ui saves positions for.
 */
using UnityEngine;
using UnityEngine.UI;

public class panel_sigil_button : MonoBehaviour {

	public GameObject[] obj_sigilButton_Class;
	public GameObject[] obj_sigilButton_L;
	public GameObject[] obj_sigilButton_M;
	public GameObject[] obj_sigilButton_R;
	public GameObject[] obj_sigilButton_Custom;

	public Transform btn_fight_red;
	public Transform btn_fight_white;
	public Transform btn_shaman_green;
	public Transform btn_shaman_purple;
	public Transform btn_shaman_white;
	public Transform btn_wizard_red;
	public Transform btn_wizard_green;
	public Transform btn_wizard_yellow;
	public Transform btn_wizard_blue;



	/// <summary>
	/// Fighter gets 1 or 4, Shaman the range given to rndInt(2,4), and Wizard one of 1 to 2 or 5 to
	/// 6, chosen by a first roll above or at most 3. Any other class gets 1.
	/// </summary>
	public int getQTEDice(GS.CHAR_CLASS c){
		switch (c){
			case GS.CHAR_CLASS.CLASS_FIGHTER :
				int n = model_GV.rndInt(1,6);
				if ( n > 3 ){
					n = 1;
				}else{
					n = 4;
				}
				return n;
			case GS.CHAR_CLASS.CLASS_SHAMAN :
				return model_GV.rndInt(2,4);
			case GS.CHAR_CLASS.CLASS_WIZARD :
				n = model_GV.rndInt(1,6);
				if ( n > 3 ){
					return model_GV.rndInt(1, 2);
				}else{
					return model_GV.rndInt(5, 6);
				}
		}

		return 1;
	}

	/// <summary>
	/// c is both an index into obj_sigilButton_Class and a CHAR_CLASS value, so the array order
	/// must follow the enum. If the class matches no case, the position defaults to right.
	/// </summary>
	public void setupDisplay(int c, bool isCombatSigil){
		switchToClass(c);

		GS.SIGIL_POSITION pos = GS.SIGIL_POSITION.SIGIL_POSITION_RIGHT;

		switch ((GS.CHAR_CLASS)c){
		case GS.CHAR_CLASS.CLASS_FIGHTER :
			pos = (GS.SIGIL_POSITION) GS.getInt(GS.DB_INT_SIGIL_POSITION_FIGHTER);
			break;
		case GS.CHAR_CLASS.CLASS_SHAMAN :
			pos = (GS.SIGIL_POSITION) GS.getInt(GS.DB_INT_SIGIL_POSITION_SHAMAN);
			break;
		case GS.CHAR_CLASS.CLASS_WIZARD :
			pos = (GS.SIGIL_POSITION) GS.getInt(GS.DB_INT_SIGIL_POSITION_WIZARD);
			break;
		}

		btn_SigilLocation(pos, isCombatSigil);

	}

	/// <summary>
	/// Every class object is hidden first so exactly one stays shown, even when c is the one
	/// already active.
	/// </summary>
	public void switchToClass(int c){
		for ( int i=0; i<obj_sigilButton_Class.Length ; i++){
			obj_sigilButton_Class[i].gameObject.SetActive(false);
		}
		obj_sigilButton_Class[c].SetActive(true);

	}

	/// <summary>
	/// Custom positions are restored whatever n is, so the custom group is already laid out when it
	/// is shown later. Only entries whose parent object is itself active get the automatic click.
	/// In combat (isCombatSigil true) no button is clicked, so nothing is selected for editing.
	/// </summary>
	public void btn_SigilLocation(GS.SIGIL_POSITION n, bool isCombatSigil){
		disableAllSigilObj();

		setCustomSigilBtnPosition(btn_fight_red, GS.DB_V3_FIGHTER_RED_POS);
		setCustomSigilBtnPosition(btn_fight_white, GS.DB_V3_FIGHTER_WHITE_POS);
		setCustomSigilBtnPosition(btn_shaman_green, GS.DB_V3_SHAMAN_GREEN_POS);
		setCustomSigilBtnPosition(btn_shaman_purple, GS.DB_V3_SHAMAN_PURPLE_POS);
		setCustomSigilBtnPosition(btn_shaman_white, GS.DB_V3_SHAMAN_WHITE_POS);
		setCustomSigilBtnPosition(btn_wizard_red, GS.DB_V3_WIZARD_RED_POS);
		setCustomSigilBtnPosition(btn_wizard_green, GS.DB_V3_WIZARD_GREEN_POS);
		setCustomSigilBtnPosition(btn_wizard_yellow, GS.DB_V3_WIZARD_YELLOW_POS);
		setCustomSigilBtnPosition(btn_wizard_blue, GS.DB_V3_WIZARD_BLUE_POS);

		if ( n == GS.SIGIL_POSITION.SIGIL_POSITION_LEFT ){
			for ( int i=0; i<obj_sigilButton_L.Length ; i++){
				obj_sigilButton_L[i].gameObject.SetActive(true);

				if ( obj_sigilButton_L[i].transform.parent.gameObject.activeSelf == true && obj_sigilButton_L[i].activeSelf == true) {
					ui_sigil_btn[] sigilButtons = obj_sigilButton_L[i].GetComponentsInChildren<ui_sigil_btn>();
					// Clicking the first button makes it the current selection, as if the player
					// had pressed it.
					if (sigilButtons.Length > 0 && !isCombatSigil ){
						sigilButtons[0].OnClick();
					}
				}
			}
		}
		else if ( n == GS.SIGIL_POSITION.SIGIL_POSITION_MIDDLE ){
			for ( int i=0; i<obj_sigilButton_M.Length ; i++){
				obj_sigilButton_M[i].gameObject.SetActive(true);

				if ( obj_sigilButton_M[i].transform.parent.gameObject.activeSelf == true && obj_sigilButton_M[i].activeSelf == true) {
					ui_sigil_btn[] sigilButtons = obj_sigilButton_M[i].GetComponentsInChildren<ui_sigil_btn>();
					if (sigilButtons.Length > 0 && !isCombatSigil ){
						sigilButtons[0].OnClick();
					}
				}
			}
		}
		else if ( n == GS.SIGIL_POSITION.SIGIL_POSITION_RIGHT ){
			for ( int i=0; i<obj_sigilButton_R.Length ; i++){
				obj_sigilButton_R[i].gameObject.SetActive(true);

				if ( obj_sigilButton_R[i].transform.parent.gameObject.activeSelf == true && obj_sigilButton_R[i].activeSelf == true) {
					ui_sigil_btn[] sigilButtons = obj_sigilButton_R[i].GetComponentsInChildren<ui_sigil_btn>();
					if (sigilButtons.Length > 0 && !isCombatSigil ){
						sigilButtons[0].OnClick();
					}
				}
			}
		}
		else if ( n == GS.SIGIL_POSITION.SIGIL_POSITION_CUSTOM ){
			for ( int i=0; i<obj_sigilButton_Custom.Length ; i++){
				obj_sigilButton_Custom[i].gameObject.SetActive(true);

				if ( obj_sigilButton_Custom[i].transform.parent.gameObject.activeSelf == true && obj_sigilButton_Custom[i].activeSelf == true ) {
					ui_sigil_btn[] sigilButtons = obj_sigilButton_Custom[i].GetComponentsInChildren<ui_sigil_btn>();
					if (sigilButtons.Length > 0 && !isCombatSigil ){
						sigilButtons[0].OnClick();
					}
				}
			}
		}
	}

	/// <summary>
	/// The first time a key is missing, the button's current scene position is stored as its
	/// default. Later calls move the button to the stored value, including positions saved by
	/// ui_drag_ui.
	/// </summary>
	private void setCustomSigilBtnPosition(Transform btn, string dbName){
		if ( GS.checkDBExist(dbName) ) {
			btn.localPosition = GS.getDBItem<Vector3>( dbName );
		}else{
			GS.saveDBItem( btn.localPosition, dbName );
		}
	}

	private void disableAllSigilObj(){
		for ( int i=0; i<obj_sigilButton_L.Length ; i++){
			obj_sigilButton_L[i].gameObject.SetActive(false);
		}
		for ( int i=0; i<obj_sigilButton_M.Length ; i++){
			obj_sigilButton_M[i].gameObject.SetActive(false);
		}
		for ( int i=0; i<obj_sigilButton_R.Length ; i++){
			obj_sigilButton_R[i].gameObject.SetActive(false);
		}
		for ( int i=0; i<obj_sigilButton_Custom.Length ; i++){
			obj_sigilButton_Custom[i].gameObject.SetActive(false);
		}
	}

}
