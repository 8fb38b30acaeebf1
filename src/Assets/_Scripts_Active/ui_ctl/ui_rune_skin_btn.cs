/*
 * One choice in the skin picker: it shows the skin set mySetNumber for the sigil color given by
 * setupMyDisplay. Clicking it saves that set through the panel and moves the selection indicator
 * here. setupMyDisplay must run before any click, since it sets skinCTL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_rune_skin_btn : MonoBehaviour {

	public int mySetNumber;

	public static int MAX_SET_NUMBER = 15;

	private panel_rune_skin_ctl skinCTL; 
	private int myNumber;	// 1-red, 2-green, 3-pur, 4-white

	void Start () {
		Button thisButton = transform.GetComponent<Button>();
		thisButton.onClick.AddListener( OnClick );
	}

	/// <summary>
	/// Unowned sets make the Button non-interactable, so this runs only for sets the player has.
	/// </summary>
	public void OnClick(){
		skinCTL.changeSkin(mySetNumber);
		model_GV.resetParent(skinCTL.selectIndicator, this.transform);
	}

	// setting when panel open, please updateSigilSkin when update
	public void setupMyDisplay(int n, panel_rune_skin_ctl ctl){
		skinCTL = ctl;
		myNumber = n;

		
		// Sprite names are the prefix plus "1" for the normal image and "2" for the pressed one;
		// highlighted and disabled reuse the normal image.
		string skinPrefix = model_GV.getRuneSkinPrefix(mySetNumber, myNumber);
		string skinName = skinPrefix + "1";
		string skinName_p = skinPrefix + "2";
		string path = model_GV.getRuneSkinAtlasPath(myNumber);

		transform.GetComponent<Image>().sprite = PPTextureManage.getInstance().LoadAtlasSprite(path, skinName);

		SpriteState st = new SpriteState();
		st.pressedSprite = PPTextureManage.getInstance().LoadAtlasSprite(path ,skinName_p);
		st.highlightedSprite = transform.GetComponent<Image>().sprite;
		st.disabledSprite = transform.GetComponent<Image>().sprite;

		transform.GetComponent<Button>().spriteState = st;

		// Ownership is checked per color and set; unowned sets are drawn black and cannot be
		// pressed.
		if ( GS.hasSigil( (GS.SIGIL_COLOR)myNumber, mySetNumber)){
			transform.GetComponent<Image>().color = Color.white;
			transform.GetComponent<Button>().interactable = true;
		}else{
			transform.GetComponent<Image>().color = Color.black;
			transform.GetComponent<Button>().interactable = false;
		}
	}
}
