using System;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#if UNITY_PURCHASING
using UnityEngine.Purchasing; 
#endif


public class btn_shop_iap : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public Image backgroundLight;
	public Transform chestIcon;
	public Text textDescription;
	public Text textAlreadyBuy;
	public Text textCost;
	public int myCost;
	public iapManager iapCTL;

	// Use this for initialization
	void Start()
	{
		if( myCost > 0 )
		{
			string str = ScriptLocalization.Get("IAP_DES_GOLD");
			str = str.Replace("<gold>", myCost.ToString());
			textDescription.text = str;
		}
		else
		{
			if( GS.getBool(GS.DB_BOOL_AD_REMOVED) )
			{
				setPurchased();
			}
		}
	}

	public void setPurchased()
	{
		gameObject.transform.GetComponent<Button>().interactable = false;
		if( textAlreadyBuy != null )
		{
			textAlreadyBuy.gameObject.SetActive(true);
		}
		textCost.gameObject.SetActive(false);
		
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if(
		!gameObject.transform.GetComponent<Button>().interactable )
		{
			return;
		}
		backgroundLight.enabled = false;
		chestIcon.localScale = Vector3.one;
		iapCTL.startPurchase();

	}


	public void OnPointerDown(PointerEventData eventData)
	{
		if(
		!gameObject.transform.GetComponent<Button>().interactable )
		{
			return;
		}
		backgroundLight.enabled = true;
		chestIcon.localScale = Vector3.one * 1.05f;
	}
}

public class iapManager : MonoBehaviour
{
	public ui_panel_fade iapConnectingPanel;
	public Text iapConnectingMsg;
	public Text iapConnectFailMsg;
	public ui_panel_fade iapBuyingPanel;
	public Text iapBuyingMsg;
	public Text iapBuyingFailMsg;
	public Text iapBuyingSuccessMsg;
	public GameObject iapByingCloseButton;
	public btn_shop_iap[] iapBtns;
	bool bCheckingIAPConnecting;
	float fIAPConnectingTimeoutCurrent;
	float fIAPConnectingTimeoutTotal = 6f;
	public Text text_checking_connecting;
	public GameObject panelIAP;
	public obj_gold_label label_gold_value;
	public ParticleSystem particle_add_gold;
	public ParticleSystem particle_add_gold_shining;
	public AudioClip buy_coin_snd;
	public AudioClip buy_done_window_snd;
	public Transform buy_done_window;
	public DOTweenAnimation buy_done_window_scale;

	void Update()
	{
		if( bCheckingIAPConnecting )
		{
			fIAPConnectingTimeoutCurrent += Time.deltaTime;
			if( text_checking_connecting.text != "..." )
			{
				bCheckingIAPConnecting = false;
				Invoke("disableConnectionPanel", 0.5f);
			}
			else if( fIAPConnectingTimeoutCurrent >= fIAPConnectingTimeoutTotal )
			{
				bCheckingIAPConnecting = false;
				iapConnectingMsg.enabled = false;
				iapConnectFailMsg.enabled = true;
			}
		}
	}

	void disableConnectionPanel()
	{
		iapConnectingPanel.disablePanel();
	}

	public void enableIAPPanel()
	{
		iapConnectingMsg.enabled = true;
		iapConnectFailMsg.enabled = false;
		iapConnectingPanel.enabelPanel();
		bCheckingIAPConnecting = true;
		fIAPConnectingTimeoutCurrent = 0f;
		text_checking_connecting.text = "...";
		panelIAP.SetActive(true);
	}

	public void startPurchase()
	{
		iapBuyingMsg.enabled = true;
		iapBuyingFailMsg.enabled = false;
		iapBuyingSuccessMsg.enabled = false;
		iapByingCloseButton.SetActive(false);
		buy_done_window.gameObject.SetActive(true);
		iapBuyingPanel.enabelPanel();
	}

	void purchaseDone( bool delayWindow )
	{
		iapBuyingMsg.enabled = false;
		iapBuyingFailMsg.enabled = false;
		iapBuyingSuccessMsg.enabled = true;
		iapByingCloseButton.SetActive(true);
		if( delayWindow )
		{
			Invoke("popPurchaseWindow", 1.5f);
		}
		else
		{
			popPurchaseWindow();
		}
	}

	void popPurchaseWindow()
	{
		model_GV.getAM().playSound(buy_done_window_snd);
		buy_done_window.gameObject.SetActive(true);
		buy_done_window_scale.DORestart(false);
	}

	public void Fulfill( Product product )
	{
		buy_done_window.gameObject.SetActive(false);
		if( product != null )
		{
			int goldValue = 0;
			int particleValue = 0;
			int currentGold = model_GV.G_CurrentGold;
			switch( product.definition.id )
			{
				case "com.melvivio.rune100.goldlow":
					goldValue = iapBtns[0].myCost;
					particleValue = 10;
					GS.addGold(goldValue);
					displayBuyCoinEffect(currentGold, particleValue);
					break;
				case "com.melvivio.rune100.goldmed":
					goldValue = iapBtns[1].myCost;
					particleValue = 20;
					GS.addGold(goldValue);
					displayBuyCoinEffect(currentGold, particleValue);
					break;
				case "com.melvivio.rune100.goldhigh":
					goldValue = iapBtns[2].myCost;
					particleValue = 30;
					GS.addGold(goldValue);
					displayBuyCoinEffect(currentGold, particleValue);
					break;
				case "com.melvivio.rune100.removead":
					GS.saveBool(true, GS.DB_BOOL_AD_REMOVED);
					iapBtns[3].setPurchased();
					purchaseDone(false);
					break;
				default:
					Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
					return;
			}
		}
	}

	void displayBuyCoinEffect( int currentGold, int particleValue )
	{
		label_gold_value.setValue(currentGold, model_GV.G_CurrentGold);
		ParticleSystem.EmissionModule emission = particle_add_gold.emission;
		emission.rateOverTimeMultiplier = particleValue;
		particle_add_gold.Play();
		particle_add_gold_shining.Play();
		model_GV.getAM().playSound(buy_coin_snd);
		purchaseDone(true);
	}

	public void BuyFailed( Product product, PurchaseFailureReason failureReason )
	{
		if( failureReason == PurchaseFailureReason.UserCancelled )
		{
			iapBuyingPanel.disablePanel();
		}
		else
		{
			string str = ScriptLocalization.Get("MESSAGE_IAP_ERROR");
			string errorCode = string.Empty;
			switch( failureReason )
			{
				case PurchaseFailureReason.DuplicateTransaction:
					errorCode = "0x01";
					break;
				case PurchaseFailureReason.ExistingPurchasePending:
					errorCode = "0x02";
					break;
				case PurchaseFailureReason.PaymentDeclined:
					errorCode = "0x03";
					break;
				case PurchaseFailureReason.ProductUnavailable:
					errorCode = "0x04";
					break;
				case PurchaseFailureReason.PurchasingUnavailable:
					errorCode = "0x05";
					break;
				case PurchaseFailureReason.SignatureInvalid:
					errorCode = "0x06";
					break;
				case PurchaseFailureReason.Unknown:
					errorCode = "0x07";
					break;
				case PurchaseFailureReason.UserCancelled:
					errorCode = "0x08";
					break;
			}
			Debug.Log("BuyFailed: " + failureReason.ToString());
			str = str.Replace("<errorcode>", errorCode);
			iapBuyingFailMsg.text = str;
			iapBuyingMsg.enabled = false;
			iapBuyingFailMsg.enabled = true;
			iapBuyingSuccessMsg.enabled = false;
			iapByingCloseButton.SetActive(true);
		}
	}
}
