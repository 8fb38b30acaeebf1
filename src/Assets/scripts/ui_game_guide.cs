/*
 * Fills the game guide's item descriptions with localized text when the scene starts. Where a
 * message has a "<value>" placeholder, it substitutes the adjustment constants from
 * obj_drop_click_item. It also shows either a detail panel with a given title and description or
 * the item panel, on request from guide buttons.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class ui_game_guide : MonoBehaviour {

    public UnityEngine.UI.Text text_detail_title;
    public UnityEngine.UI.Text text_detail_description;
    public ui_panel_fade detailPanel;
    public ui_panel_fade itemPanel;

    public UnityEngine.UI.Text text_itemAddTime;
    public UnityEngine.UI.Text text_itemAddScore;
    public UnityEngine.UI.Text text_itemAddChi;
    public UnityEngine.UI.Text text_itemSubTime;
    public UnityEngine.UI.Text text_itemSubChi;

    void Start()
    {
        // 아이템 설명
        string sText = ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_CHI");
        text_itemAddChi.text = sText;

        sText = ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_SCORE");
        // The add-time and subtract-time messages both use TIME_ADJUST_VALUE, so they show the
        // same number.
        sText = sText.Replace("<value>", obj_drop_click_item.SCORE_ADJUST_VALUE.ToString());
        text_itemAddScore.text = sText;

        sText = ScriptLocalization.Get("MESSAGE_CLICK_ITEM_ADD_TIME");
        sText = sText.Replace("<value>", obj_drop_click_item.TIME_ADJUST_VALUE.ToString());
        text_itemAddTime.text = sText;

        sText = ScriptLocalization.Get("MESSAGE_CLICK_ITEM_SUB_TIME");
        sText = sText.Replace("<value>", obj_drop_click_item.TIME_ADJUST_VALUE.ToString());
        text_itemSubTime.text = sText;

        sText = ScriptLocalization.Get("MESSAGE_CLICK_ITEM_SUB_CHI");
        text_itemSubChi.text = sText;
    }

    // 상세 설명 표시하기
    public void setupdetailDisplay( string sTitle, string sDescription )
    {
        text_detail_title.text = sTitle;
        text_detail_description.text = sDescription;

        // The texts are set before the panel is enabled, so the panel appears with the new
        // content.
        detailPanel.enabelPanel();
    }

    // 아이템 설명 표시하기
    public void displayItemGuide()
    {
        itemPanel.enabelPanel();
    }
}
