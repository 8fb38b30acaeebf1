using System;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class btn_shop_chest : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public shopCTL myCTL;
	public Image backgroundLight;
	public Transform chestIcon;
	public Text textCost;
	public Text textChestName;
	public int myCost;
	public shopCTL.chestType ctype;
	public obj_lootbox lootBox;
	public Text textDescription;

	// Use this for initialization
	void Start () {
		textCost.text = myCost.ToString();
		if( ctype == shopCTL.chestType.CHESET_GAMBLE )
		{
           
			string str = ScriptLocalization.Get("CHEST_DES_LV_GAMBLE");
			str = str.Replace( "<min>", lootBox.MIN_COIN.ToString() );
			str = str.Replace("<max>", lootBox.MAX_COIN.ToString());
			textDescription.text = str;

		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		backgroundLight.enabled = false;
		chestIcon.localScale = Vector3.one;
		myCTL.pressChestBtn( myCost, textChestName.text, ctype );
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		backgroundLight.enabled = true;
		chestIcon.localScale = Vector3.one * 1.05f;
	}


}
