/*
 * Counts a UI number from whatever it currently shows up to a target over a set time. setValue
 * stores the target, the best score and the optional labels, then enables counting. Update then
 * interpolates each frame and plays a tick sound every few frames. Once the count passes the best
 * score, it plays a record sound once and from then on mirrors the count into the best label. It
 * stops when the target is reached, and the result panel's skip flag shortens both the duration
 * and the tick interval.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ui_count_text : MonoBehaviour {

    public ui_result_panel resultCTL;
    public UnityEngine.UI.Text text_value;

    public AM myAM;
    public AudioClip mySound;
    public AudioClip myNewRecordSound;

    private bool bIsNewRecord = false;

    private float fValueChangeTime = 2.0f;
    private float fCurrentChangeTime = 0;

    private float fCurrentValue;
    private float fTargetValue;

    public bool bIamEnable;

    public int playSoundInterval = 4;
    private int playSoundCurrentInterval = 0;

    private int gCurrentBest;
    private UnityEngine.UI.Text text_bestLabel;
    private UnityEngine.UI.Text text_newRecordLabel;

	// Update is called once per frame
	void Update () {
        if( bIamEnable )
        {
            fCurrentChangeTime += Time.deltaTime;

            if( resultCTL.bSkipResultCaculation )
            {
                // This stays at 0.5 until the next setValue, and it also applies partway through a
                // count.
                fValueChangeTime = 0.5f;
            }

            // Lerp clamps the ratio to 1, so the count lands exactly on the target. For example,
            // counting from 0 to 100 over 2 seconds shows 50 after 1 second. A change time of 0
            // gives an infinite ratio and jumps straight to the target.
            float fValue = Mathf.Lerp(fCurrentValue, fTargetValue, fCurrentChangeTime / fValueChangeTime);

            text_value.text = ((int)fValue).ToString();

            if( fValue > gCurrentBest && !bIsNewRecord )
            {
                myAM.playSound(myNewRecordSound);
                bIsNewRecord = true;

                if( text_newRecordLabel != null )
                {
                    text_newRecordLabel.enabled = true;
                }
            }

            if( bIsNewRecord && text_bestLabel != null )
            {
                text_bestLabel.text = ((int)fValue).ToString();
            }

            playSoundCurrentInterval++;

            if( resultCTL.bSkipResultCaculation )
            {
                playSoundInterval = 2;
            }

            if (myAM != null && mySound != null && playSoundCurrentInterval >= playSoundInterval )
            {
                myAM.playSound(mySound);
                playSoundCurrentInterval = 0;
            }

            if ( fValue >= fTargetValue )
            {
                bIamEnable = false;
            }
        }
	}

    public void setValue( float tvalue, float changeTime, int currentBest, Text bestLabel, Text newRecordLabel )
    {
        gCurrentBest = currentBest;
        text_bestLabel = bestLabel;
        text_newRecordLabel = newRecordLabel;

        // 설정된 시간 간격으로 설정된 값을 카운팅 한다.
        fValueChangeTime = changeTime;
        // 실제 카운팅 시작 값을 지정
        fCurrentValue = float.Parse(text_value.text);
        // 실제 카운팅 되어야 할 목표값을 지정
        fTargetValue = tvalue;
        // 변화 시간 설정
        fCurrentChangeTime = 0.0f;

        // 값 증가 시 처음에 사운드 나도록 설정
        playSoundCurrentInterval = playSoundInterval;
        // 동작 활성화
        bIamEnable = true;
    }
}
