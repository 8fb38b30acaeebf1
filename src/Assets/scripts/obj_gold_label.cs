/*
 * Shows gold in two modes. After setValue, it counts from one value to another over two seconds,
 * one step each frame. Otherwise it polls model_GV.G_CurrentGold and rewrites the text when the
 * value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class obj_gold_label : MonoBehaviour
{
	private float currentUpdateFrequence = 0;
	private float updateFrequence = 0.5f;

	private float fValueChangeTime = 2f;
	private float fCurrentChangeTime = 0f;
	public Text text_value;

	private int goldValue = 0;

	private float fCurrentValue;
	private float fTargetValue;
	private bool bCountUpdate;


	void Start()
	{
		goldValue = model_GV.G_CurrentGold;
		transform.GetComponent<Text>().text = goldValue.ToString();
	}

	void Update()
	{
		if (bCountUpdate)
		{
			fCurrentChangeTime += Time.deltaTime;
			// Lerp clamps t at 1, so after 2 s the label shows the target. For example, counting
			// from 100 to 300 shows 200 at 1 s.
			float finalValue = Mathf.Lerp(fCurrentValue, fTargetValue, fCurrentChangeTime / fValueChangeTime);
			text_value.text = ((int)finalValue).ToString();

			if(fCurrentChangeTime / fValueChangeTime >= 1)
			{
				bCountUpdate = false;
			}

		}
		else
		{
			currentUpdateFrequence += Time.deltaTime;
			if (currentUpdateFrequence > updateFrequence)
			{
				int newVlaue = model_GV.G_CurrentGold;
				if (goldValue != newVlaue)
				{
					goldValue = newVlaue;
					transform.GetComponent<Text>().text = goldValue.ToString();
				}
			}
		}
	}


	public void setupDisplayValue()
	{

		// Reads the current label back as the start value, so float.Parse throws if the text is
		// not a plain number.
		fCurrentValue = float.Parse(text_value.text);
	}

	public void setValue(float currentValue, float tvalue)
	{
		fCurrentValue = currentValue;
		fTargetValue = tvalue;

		fCurrentChangeTime = 0f;
		bCountUpdate = true;
	}

}
