/*
 * A toggle tied to a saved bool under db_string. Start loads the value and shows it. Each allowed
 * click flips the value, saves it, swaps the on/off indicators and plays a random clip from mySnd
 * when an audio manager exists.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class ui_btn_on_off : MonoBehaviour, IPointerClickHandler {

	public GameObject obj_indicator_on;
	public GameObject obj_indicator_off;

	public string db_string;

	public AudioClip[] mySnd;

	public bool bState = false;


	// Use this for initialization
	void Start () {
		bState = GS.getBool( db_string );
		setState( bState );
	}

	void setState( bool sw ) {
		obj_indicator_on.SetActive( sw );
		obj_indicator_off.SetActive( ! sw );

		// Each state change is written straight back, so Start also re-saves the value it just
		// loaded.
		GS.saveBool( sw, db_string );
	}



	public void OnPointerClick(PointerEventData eventData) {
		// Only a present, non-interactable Button blocks the toggle; with no Button every click
		// flips it.
		if( GetComponent<UnityEngine.UI.Button>() != null && ! GetComponent<UnityEngine.UI.Button>().interactable ) {
			return;
		}
		bState = ! bState;
		setState( bState );

		playSound();
	}

	void playSound() {
		if( GetComponent<UnityEngine.UI.Button>() != null ) {
			// 如果按鈕不能按，該按鈕不發出聲音
			if( ! GetComponent<UnityEngine.UI.Button>().interactable ) {
				return;
			}
		}

		AM gAM = model_GV.getAM();
		if( gAM != null ) {
			// With an empty mySnd the toggle stays silent.
			if( mySnd.Length > 0 ) {
				gAM.playSound( mySnd[model_GV.rndAry(mySnd.Length)] );
			}
		}
	}



}
