/*
 * Drives one rune button of the sigil minigame. On Start it applies the rune skin index stored for
 * its class and slot number, then registers itself with the controller object through
 * ISigilBtnHandle. Clicks are forwarded to that controller with the slot number. changeSkin loads
 * the normal and pressed sprites and writes the index back to storage, so the chosen skin
 * persists. Each press tilts the button in alternating directions, and releasing it straightens
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ui_sigil_btn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public GS.CHAR_CLASS myClass;
    /// <summary>
    /// Starts false, so the first press tilts by -nRoateAngle.
    /// </summary>
    private bool bRotateToggle = new bool();
    private int nRoateAngle = 5;

    public GameObject gameCTLObj;
    public int myNumber;

    /// <summary>
    /// The controller object must carry a component implementing this interface, because
    /// GetComponent looks it up on gameCTLObj at each call.
    /// </summary>
    public interface ISigilBtnHandle {
        void pressQTEBtn(int n, ui_sigil_btn caller);

        void addQTEBtnToList(GameObject o);
    }

    private void Start() {
        Button thisButton = transform.GetComponent<Button>();
        thisButton.onClick.AddListener(OnClick);

        string dbName = model_GV.getRuneSkinDBString(myNumber);
        changeSkin(GS.getClassInt(myClass, dbName));

        if (gameCTLObj !=null)
        {
            // Registration runs after the skin is applied, so the controller receives a button
            // that already shows its sprite.
            gameCTLObj.GetComponent<ui_sigil_btn.ISigilBtnHandle>().addQTEBtnToList(gameObject);
        }
    }

    public void updateSigilSkin()
    {
        string dbName = model_GV.getRuneSkinDBString(myNumber);
        changeSkin(GS.getClassInt(myClass, dbName));
    }

    public void OnClick()
    {
        if (gameCTLObj !=null)
        {
            // myNumber tells the handler which slot was pressed, and passing this lets it reach
            // the button itself.
            gameCTLObj.GetComponent<ui_sigil_btn.ISigilBtnHandle>().pressQTEBtn(myNumber, this);
        }
    }

    public void changeSkin(int idx) {
        string sprite_prefix = model_GV.getRuneSkinPrefix(idx, myNumber);
        // Sprite names are the prefix plus "1" for the normal state and "2" for the pressed state.
        string normal_name = sprite_prefix + "1";
        string press_name = sprite_prefix + "2";
        string atlasPath = model_GV.getRuneSkinAtlasPath(myNumber);

        SpriteState ss;
        ss = new SpriteState();

        transform.GetComponent<Image>().sprite = PPTextureManage.getInstance().LoadAtlasSprite(atlasPath, normal_name);
        ss.pressedSprite = PPTextureManage.getInstance().LoadAtlasSprite(atlasPath, press_name);
        // Highlighted and disabled reuse the normal sprite, so only the pressed state shows a
        // different image.
        ss.highlightedSprite = transform.GetComponent<Image>().sprite;
        ss.disabledSprite = transform.GetComponent<Image>().sprite;
        transform.GetComponent<Button>().spriteState = ss;

        string db_key = model_GV.getRuneSkinDBString(myNumber);
        // Saving idx under the same key that Start and updateSigilSkin read makes them reload this
        // skin later.
        GS.saveClassInt(myClass, idx, db_key);
    }

    public void OnPointerUp(PointerEventData eventData) {
        transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
    }

    public void OnPointerDown(PointerEventData eventData) {
        // The tilt alternates between presses: -5° on the first, +5° on the second, then -5°
        // again.
        if (bRotateToggle) {
            transform.localRotation = Quaternion.Euler(0.0f, 0.0f, (float)nRoateAngle);
        } else {
            transform.localRotation = Quaternion.Euler(0.0f, 0.0f, (float)(-nRoateAngle));
        }
        bRotateToggle = !bRotateToggle;
    }
}
