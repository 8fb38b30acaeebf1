/*
 * Lets the player pick a skin set for one sigil button and keeps the sigil panels in step with it.
 * A sigil button calls pressQTEBtn through ISigilBtnHandle, which stores that button. It then
 * rebuilds every skin button for that button's color number and moves selectIndicator onto the set
 * saved for the button's class. A skin button calls changeSkin, which saves the chosen set under
 * the stored button's class and color key. It then tells every sigil button in the option and
 * combat panels to reload its skin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class panel_rune_skin_ctl : MonoBehaviour, ui_sigil_btn.ISigilBtnHandle {

	public ui_rune_skin_btn[] runeSkinBtnArray;

	public panel_sigil_button optionSigilPanel;
	public panel_sigil_button combatSigilPanel;

	public Transform selectIndicator;

	/// <summary>
	/// Set by pressQTEBtn; changeSkin and setupSkinDisplay read it, so a sigil button must have
	/// been pressed first.
	/// </summary>
	private ui_sigil_btn sCurrentSigilBtn;

	private void setupSkinDisplay (int colorNmber) {
		string dbName = model_GV.getRuneSkinDBString(colorNmber);
		foreach(ui_rune_skin_btn urpb in runeSkinBtnArray){
			urpb.setupMyDisplay(colorNmber, this);
			// If no button's set matches the saved value, the indicator stays under whatever it
			// was parented to before.
			if ( urpb.mySetNumber == GS.getClassInt(sCurrentSigilBtn.myClass, dbName ) ){
				model_GV.resetParent(selectIndicator, urpb.transform);
			}
		}
	}
	public void changeSkin(int idx){
		string dbName = model_GV.getRuneSkinDBString(sCurrentSigilBtn.myNumber);
		GS.saveClassInt(sCurrentSigilBtn.myClass, idx, dbName);

		// refresh setting panel
		if ( optionSigilPanel != null ) {updateSigilSkinDisplay(optionSigilPanel);}
		if ( combatSigilPanel != null ) {updateSigilSkinDisplay(combatSigilPanel);}
	}

	/// <summary>
	/// Refreshes the sigil buttons under the left, middle, right and custom groups;
	/// GetComponentsInChildren without includeInactive finds only active buttons.
	/// </summary>
	private void updateSigilSkinDisplay(panel_sigil_button psb){

		for ( int i=0; i<psb.obj_sigilButton_L.Length ; i++){
			ui_sigil_btn[] sigilButtons = psb.obj_sigilButton_L[i].GetComponentsInChildren<ui_sigil_btn>();
			foreach (ui_sigil_btn s in sigilButtons) {
				s.updateSigilSkin();
			}
		}
		for ( int i=0; i<psb.obj_sigilButton_M.Length ; i++){
			ui_sigil_btn[] sigilButtons = psb.obj_sigilButton_M[i].GetComponentsInChildren<ui_sigil_btn>();
			foreach (ui_sigil_btn s in sigilButtons) {
				s.updateSigilSkin();
			}
		}
		for ( int i=0; i<psb.obj_sigilButton_R.Length ; i++){
			ui_sigil_btn[] sigilButtons = psb.obj_sigilButton_R[i].GetComponentsInChildren<ui_sigil_btn>();
			foreach (ui_sigil_btn s in sigilButtons) {
				s.updateSigilSkin();
			}
		}
		for ( int i=0; i<psb.obj_sigilButton_Custom.Length ; i++){
			ui_sigil_btn[] sigilButtons = psb.obj_sigilButton_Custom[i].GetComponentsInChildren<ui_sigil_btn>();
			foreach (ui_sigil_btn s in sigilButtons) {
				s.updateSigilSkin();
			}
		}
	}

	public void pressQTEBtn(int myNumber, ui_sigil_btn caller){
		sCurrentSigilBtn = caller;
		setupSkinDisplay(myNumber);
	}

	public void addQTEBtnToList(GameObject o){
	}


}
