/*
 * Fills a three-turn result panel from the statistic globals in model_GV. For each turn it writes
 * the score, threshold, miss and skill-trigger counts as text. It then shows either the item text
 * and icon or the not-available text in their place. Turns 2 and 3 also get a localized heading,
 * which changes when the turn was not entered. The total line shows model_GV.G_currentGameScore
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class ui_statistic_panel : MonoBehaviour {
	public Text text_score_01;
	public Text text_threshold_01;
	public Text text_miss_01;
	public Text text_skill_trigger_01;
	public Text text_item_01;
	public Image image_item_icon_01;
	public Text text_item_NA_01;

	public Text text_turn_02;
	public Text text_score_02;
	public Text text_threshold_02;
	public Text text_miss_02;
	public Text text_skill_trigger_02;
	public Text text_item_02;
	public Image image_item_icon_02;
	public Text text_item_NA_02;
	/// <summary>
	/// The texts in this array are turned gray when turn 2 counts as not entered.
	/// </summary>
	public Text[] turn2_text_field;

	public Text text_turn_03;
	public Text text_score_03;
	public Text text_threshold_03;
	public Text text_miss_03;
	public Text text_skill_trigger_03;
	public Text text_item_03;
	public Image image_item_icon_03;
	public Text text_item_NA_03;
	public Text[] turn3_text_field;

	public Text text_score_total;


	public void setupDisplay() {
		Color gray_color = Color.gray;

		// ---- Turn 1 ----

		text_score_01.text = model_GV.G_statistic_score_01.ToString();
		text_threshold_01.text = model_GV.G_statistic_threshold_01.ToString();
		text_miss_01.text = model_GV.G_statistic_miss_01.ToString();
		text_skill_trigger_01.text = model_GV.G_statistic_skill_trigger_01.ToString();

		// if item was triggered in the middle
		if(model_GV.G_statistic_item_01 != 999) {
			// An item value of 999 marks a turn with no item. Any other value shows the item text
			// and icon and hides the N/A text, so only one of the two is visible.
			text_item_01.enabled = true;
			image_item_icon_01.enabled = true;
			text_item_NA_01.enabled = false;
		}else{
			text_item_01.enabled = false;
			image_item_icon_01.enabled = false;
			text_item_NA_01.enabled = true;
		}

		
		// ---- Turn 2 ----
		// if it's a no-enter turn
		if(model_GV.G_statistic_threshold_02 == 0) {
			// A threshold of 0 counts as a not-entered turn. The heading gets the no-enter string
			// appended, and every text in turn2_text_field turns gray.
			text_turn_02.text = ScriptLocalization.Get("COMBAT_RESULT_TURN_02") + ScriptLocalization.Get("COMBAT_RESULT_NO_ENTER");
			foreach(Text t2 in turn2_text_field) {
				t2.color = gray_color;
			}
		}else{
			text_turn_02.text = ScriptLocalization.Get("COMBAT_RESULT_TURN_02");
		}


		// The numbers are written even for a not-entered turn, so they appear in the gray set
		// above.
		text_score_02.text = model_GV.G_statistic_score_02.ToString();
		text_threshold_02.text = model_GV.G_statistic_threshold_02.ToString();
		text_miss_02.text = model_GV.G_statistic_miss_02.ToString();
		text_skill_trigger_02.text = model_GV.G_statistic_skill_trigger_02.ToString();

		// if item was triggered in the middle
		if(model_GV.G_statistic_item_02 != 999) {
			// Uses the same 999 no-item check as turn 1.
			text_item_02.enabled = true;
			image_item_icon_02.enabled = true;
			text_item_NA_02.enabled = false;
		}else{
			text_item_02.enabled = false;
			image_item_icon_02.enabled = false;
			text_item_NA_02.enabled = true;
		}


		// ---- Turn 3 ----
		// if it's a no-enter turn
		if(model_GV.G_statistic_threshold_03 == 0) {
			// Turn 3 uses the same not-entered rule: a threshold of 0 appends the no-enter string
			// and grays turn3_text_field.
			text_turn_03.text = ScriptLocalization.Get("COMBAT_RESULT_TURN_03") + ScriptLocalization.Get("COMBAT_RESULT_NO_ENTER");
			foreach(Text t3 in turn3_text_field) {
				t3.color = gray_color;
			}
		}else{
			text_turn_03.text = ScriptLocalization.Get("COMBAT_RESULT_TURN_03");
		}

		// As with turn 2, the values are still filled in when the turn was not entered.
		text_score_03.text = model_GV.G_statistic_score_03.ToString();
		text_threshold_03.text = model_GV.G_statistic_threshold_03.ToString();
		text_miss_03.text = model_GV.G_statistic_miss_03.ToString();
		text_skill_trigger_03.text = model_GV.G_statistic_skill_trigger_03.ToString();

		// if item was triggered in the middle
		if(model_GV.G_statistic_item_03 != 999) {
			// Uses the same 999 no-item check for turn 3.
			text_item_03.enabled = true;
			image_item_icon_03.enabled = true;
			text_item_NA_03.enabled = false;
		}else{
			text_item_03.enabled = false;
			image_item_icon_03.enabled = false;
			text_item_NA_03.enabled = true;
		}

		// --- Total ---
		text_score_total.text = model_GV.G_currentGameScore.ToString();
	}
}
