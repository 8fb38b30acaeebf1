/*
 * Lets the player drag a custom-layout sigil button inside a box set by two corner objects, only
 * when bIsOptionUI is true. A drag moves the button to the mouse's world point, clamped to the
 * box. While dragging, trigger hits with objects tagged CustomSigil are counted and the button is
 * tinted gray. On release it snaps back to where the drag began if it still overlaps another
 * sigil. Then the final local position is saved under the key for its class and sigil number, and
 * the character panel is asked to redraw the custom layout.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class ui_drag_ui : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public panel_Character_CTL charPanelCTL;
	public GS.CHAR_CLASS myClass;
	public bool bIsOptionUI;
	public Transform edge_LT;
	public Transform edge_RB;

	private float edgeX_min;
	private float edgeX_max;
	private float edgeY_min;
	private float edgeY_max;

	/// <summary>
	/// Number of CustomSigil colliders touched since the drag began, kept at zero or above.
	/// </summary>
	private int overlapSigilCount;

	private Vector3 gOriginalPosition;
	private bool bDragStart;

	RectTransform rect;
	public void Awake () {
		rect = GetComponent<RectTransform>();
	}

	/// <summary>
	/// Edges come from world positions: edge_LT gives the left x and top y, edge_RB the right x and
	/// bottom y, so edge_LT must sit above and left of edge_RB.
	/// </summary>
	void Start(){
		edgeX_min = edge_LT.position.x;
		edgeX_max = edge_RB.position.x;
		edgeY_min = edge_RB.position.y;
		edgeY_max = edge_LT.position.y;
	}

	void OnTriggerEnter(Collider other) {
		if ( bIsOptionUI == false ){return;}
		// Contacts are counted only during a drag, so overlaps at rest never tint the button.
		if ( other.gameObject.tag == "CustomSigil" && bDragStart) {
			overlapSigilCount++;
		}

		if ( overlapSigilCount > 0 ){
			transform.GetComponent<Image>().color = Color.gray;
		}
	}

	void OnTriggerExit(Collider other){
		if ( bIsOptionUI == false ){return;}
		if ( other.gameObject.tag == "CustomSigil"  && bDragStart) {
			overlapSigilCount--;
		}

		if ( overlapSigilCount < 0 ){
			overlapSigilCount = 0;
		}

		if ( overlapSigilCount == 0 ){
			transform.GetComponent<Image>().color = Color.white;
		}
	}


	public void OnBeginDrag(PointerEventData eventData) {
		if ( bIsOptionUI == false ){return;}
		gOriginalPosition = rect.localPosition;

		bDragStart = true;
	}

	public void OnDrag(PointerEventData eventData) {
		if ( bIsOptionUI == false ){return;}
		if(eventData == null)
			return;

		// Uses the ray origin as the mouse's world point, then clamps each axis: with x edges -3
		// and 3, a mouse at x 5 puts the button at 3. z stays unchanged.
		Vector3 newPosition = rect.position;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float newX = ray.origin.x;
		float newY = ray.origin.y;

		if ( newX > edgeX_max ) { newX = edgeX_max; }
		if ( newX < edgeX_min ) { newX = edgeX_min; }
		if ( newY > edgeY_max ) { newY = edgeY_max; }
		if ( newY < edgeY_min ) { newY = edgeY_min; }

		newPosition = new Vector3(newX, newY, newPosition.z);

		rect.position = newPosition;

	}
	
	public void OnEndDrag(PointerEventData eventData) {
		if ( bIsOptionUI == false ){return;}
		// A drop onto another sigil undoes the move; the position that is then saved is the
		// restored one.
		if ( overlapSigilCount > 0 ){
			rect.localPosition = gOriginalPosition;
		}
		bDragStart = false;
		transform.GetComponent<Image>().color = Color.white;

		overlapSigilCount = 0;

		savePosition();
	}

	/// <summary>
	/// Only the sigil numbers each class uses have a key; any other number saves nothing but still
	/// triggers the panel redraw.
	/// </summary>
	void savePosition(){
		int btnNumber = transform.GetComponent<ui_sigil_btn>().myNumber;

		switch (myClass){
		case GS.CHAR_CLASS.CLASS_FIGHTER :
			if ( btnNumber == 1 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_FIGHTER_RED_POS ); }
			else if ( btnNumber == 4 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_FIGHTER_WHITE_POS ); }
			break;
		case GS.CHAR_CLASS.CLASS_SHAMAN :
			if ( btnNumber == 2 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_SHAMAN_GREEN_POS ); }
			else if ( btnNumber == 3 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_SHAMAN_PURPLE_POS ); }
			else if ( btnNumber == 4 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_SHAMAN_WHITE_POS ); }
			break;
		case GS.CHAR_CLASS.CLASS_WIZARD :
			if ( btnNumber == 1 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_WIZARD_RED_POS ); }
			else if ( btnNumber == 2 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_WIZARD_GREEN_POS ); }
			else if ( btnNumber == 5 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_WIZARD_YELLOW_POS ); }
			else if ( btnNumber == 6 ) {GS.saveDBItem( rect.localPosition, GS.DB_V3_WIZARD_BLUE_POS ); }
			break;
		}

		if ( charPanelCTL != null ){
			charPanelCTL.btn_SigilLocation_Custom();
		}
	}
}
