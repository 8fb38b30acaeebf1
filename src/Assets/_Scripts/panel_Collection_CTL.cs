/*
 * Switches the collection option panel between its normal view and a sigil-setting view shown
 * through panel_Character_CTL. Opening the sigil view hides the option buttons and character info
 * and swaps which close button is shown. Closing fades both panels out and disables the sigil
 * button. The normal layout comes back 0.25 s later, when the delayed reset also re-enables that
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class panel_Collection_CTL : MonoBehaviour {

	public ui_panel_fade optionPanel;
	public panel_Character_CTL charPanel;

	// 顯示Option的GameObject
	public GameObject optionBtnPanel;
	public GameObject characterInfoPanel;
	public GameObject sigilSettingPanel;

	// 關閉符紋選擇的按鈕
	public GameObject sigilCloseBtn;
	public GameObject sigilOriginCloseBtn;


	public Button collectionSigilBtn;

	public void displaySigilSettingPanel() {
		charPanel.setupCharacterDisplay();
		charPanel.GetComponent<ui_panel_fade>().enabelPanel();

		optionBtnPanel.SetActive(false);
		characterInfoPanel.SetActive(false);
		sigilSettingPanel.SetActive(true);

		sigilCloseBtn.SetActive(true);
		sigilOriginCloseBtn.SetActive(false);
		optionPanel.enabelPanel();
	}

	public void closeSigilSettingPanel() {
		optionPanel.disablePanel();
		charPanel.GetComponent<ui_panel_fade>().disablePanel();
		// The sigil button stays disabled until resetOptionPanelDisplay runs, so the sigil view
		// can't be reopened during the delay.
		collectionSigilBtn.interactable = false;
		// Invoke looks the method up by its string name, so renaming resetOptionPanelDisplay
		// silently stops the reset.
		Invoke( "resetOptionPanelDisplay", 0.25f );
	}

	void resetOptionPanelDisplay() {
		optionBtnPanel.SetActive(true);
		characterInfoPanel.SetActive(true);
		sigilSettingPanel.SetActive(false);
		sigilCloseBtn.SetActive(false);
		sigilOriginCloseBtn.SetActive(true);
		collectionSigilBtn.interactable = true;
	}



}
