/*
 * Keeps a stack of close buttons so Escape presses the one registered most recently. Update
 * invokes its onClick, plays its ui_click_sound if present, and removes it from the stack. With an
 * empty stack, Escape instead calls enabelPanel on rootPanel if one is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ctl_close_button : MonoBehaviour {
    private List<Button> buttonStack = new List<Button>();

    public ui_panel_fade rootPanel;

    public void addButton(Button b) {
        // Each button is stacked at most once.
        if (buttonStack.Contains(b)) {
            return;
        }
        buttonStack.Add(b);
    }

    public void removeButton(Button b) {
        buttonStack.Remove(b);
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (buttonStack.Count > 0) {
                Button topBtn = buttonStack[buttonStack.Count - 1];
                topBtn.onClick.Invoke();
                ui_click_sound s = topBtn.GetComponent<ui_click_sound>();
                if (s != null) {
                    s.OnPointerClick(null);
                }
                removeButton(topBtn);
                return;
            }

            //need to close optionPanel
            if (rootPanel != null) {
                rootPanel.enabelPanel();
            }
        }
    }
}
