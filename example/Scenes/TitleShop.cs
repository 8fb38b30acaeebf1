// Title part (issue 8): the shop (chests bought with gold), the chest panel with its loot, mimic and lootbox, and the in-app panel.
using DG.Tweening;
using static DG.Tweening.DOTweenAnimationType;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Loot kinds: each names an Image child and is set on the field lootimg_ plus that name, both
    /// in Loot and on every result item.
    /// </summary>
    static readonly string[] lootImages = { "MONSTERBOOK_STORY", "MONSTERBOOK_IMAGE", "WORLDSTORY", "MONSTER_SKIN", "SIGIL_BUTTON", "BADGET_NAME", "BADGET_ADJ", "GOLD" };

    static partial void TitleShop()
    {
        var gold = title.text_coin.GetComponent<obj_gold_label>();
        var shop = Kit.Add<shopCTL>("Shop", canvas, false);
        var shopFade = shop.gameObject.AddComponent<ui_panel_fade>();
        // The shop's close button is its fade's close button, so the back key can find it.
        shopFade.myCloseBtn = Kit.Button("btn_close", shop.transform, shopFade, "disablePanel").gameObject.AddComponent<ui_close_button>();
        shop.label_gold_value = gold;
        shop.obj_notEnoughGold = Kit.Text("notEnoughGold", shop.transform, "Not enough gold").gameObject;
        shop.obj_notEnoughGold.SetActive(false);
        // The not-enough-gold message starts hidden; its ok button hides it again through its own
        // fade.
        Kit.Button("btn_ok", shop.obj_notEnoughGold.transform, shop.obj_notEnoughGold.AddComponent<ui_panel_fade>(), "disablePanel");

        var chest = shop.chestController = Kit.Add<chestCTL>("ChestPanel", canvas, false);
        chest.gameObject.AddComponent<ui_panel_fade>();
        chest.myAM = title.myAM;
        chest.container_rankup = Kit.Obj("container_rankup", chest.transform);
        // The shop's chest controller is passed as the chest owner, with no result panel or end
        // symbol; coins fly to the title's gold text.
        var prefabs = ChestPrefabs(chest, null, null, title.text_coin);
        // prefabs[0] and prefabs[1] are the single and multi chest roots, and prefabs[2] is the
        // lootbox's parent.
        chest.container_chest = new[] { prefabs[0].transform, prefabs[1].transform };
        chest.container_lootbox = prefabs[2].transform;
        chest.obj_ChestItem = Kit.Obj("obj_ChestItem", chest.transform, false);
        // A from-tween out of zero scale, so the loot item grows into view.
        Kit.Tween(chest.obj_ChestItem, Scale, Vector3.zero).isFrom = true;
        chest.lootCTL = Loot(chest.gameObject, chest.obj_ChestItem.transform);
        chest.container_lootText = LootText(chest.obj_ChestItem.transform, chest, "text_lootType", "text_lootName", "text_lootGold");
        // Three inactive multi-loot items, each with its own loot images and texts, kept rather
        // than destroyed, rising by 1 and fading in to full alpha.
        chest.multiLootItemAry = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            var item = Kit.Obj("multiLootItem", chest.transform, false);
            item.AddComponent<CanvasGroup>();
            Loot(item, item.transform);
            var sc = item.AddComponent<multiLootItemScript>();
            sc.bAutoDestroy = false;
            sc.container_lootText = LootText(item.transform, sc, "text_lootType", "text_lootName", "text_lootGold");
            Kit.Tween(item, Move, new Vector3(0, 1, 0), "MoveUp").isRelative = true;
            // The fade's end value goes in endValueFloat as 1; the Vector3 given here is zero.
            Kit.Tween(item, DOTweenAnimationType.Fade, Vector3.zero, "FadeIn").endValueFloat = 1;
            chest.multiLootItemAry[i] = Kit.Fill(sc).transform;
        }
        var result = Kit.Obj("lootResult", chest.transform, false);
        chest.lootResultPane = result.AddComponent<ui_panel_fade>();
        // The result pane also scales in from zero through a from-tween.
        chest.lootResultPaneScale = Kit.Tween(result, Scale, Vector3.zero);
        chest.lootResultPaneScale.isFrom = true;
        chest.lootResultItemAry = new obj_chest_lootlist_item[3];
        for (int i = 0; i < 3; i++)
        {
            var li = chest.lootResultItemAry[i] = Kit.Add<obj_chest_lootlist_item>("item", result.transform);
            // Each result item gets one Image per loot kind, set on the lootimg_ field by name.
            foreach (var n in lootImages) Kit.Set(li, "lootimg_" + n, Kit.Add<Image>(n, li.transform));
            li.text_lootType = Kit.Text("text_lootType", li.transform);
            li.text_lootName = Kit.Text("text_lootName", li.transform);
            li.text_goldValue = Kit.Text("text_goldValue", li.transform);
        }
        // Closing the result both hides the pane and calls closeChestPanel.
        Kit.Button("btn_close", result.transform, chest.lootResultPane, "disablePanel").onClick.AddPersistentListener(chest, "closeChestPanel");
        Kit.Fill(chest);

        // names[i] and costs[i] go with shopCTL.chestType i, so i = 2 gives the Gamble box at 500
        // gold.
        string[] names = { "Chest", "Big chest", "Gamble box" };
        int[] costs = { 300, 1000, 500 };
        var lootbox = prefabs[2].GetComponentInChildren<obj_lootbox>(true);
        // All three chest buttons share this lootbox, which is given a range of 200 to 1000 coins.
        lootbox.MIN_COIN = 200;
        lootbox.MAX_COIN = 1000;
        for (int i = 0; i < 3; i++)
        {
            var b = Kit.Add<btn_shop_chest>("btn_chest" + (i + 1), shop.transform);
            b.myCTL = shop;
            b.ctype = (shopCTL.chestType)i;
            b.myCost = costs[i];
            b.lootBox = lootbox;
            b.textChestName = Kit.Text("textChestName", b.transform, names[i]);
            b.backgroundLight = Kit.Add<Image>("backgroundLight", b.transform);
            b.backgroundLight.enabled = false;
            Kit.Fill(b);
        }
        // The loot controller gets the first btn_shop_chest found under the shop.
        chest.lootCTL.chestCostRef = shop.GetComponentInChildren<btn_shop_chest>(true);

        // The in-app manager lives on the shop object, so the shop itself serves as the in-app
        // panel.
        var iap = shop.gameObject.AddComponent<iapManager>();
        iap.panelIAP = shop.gameObject;
        iap.label_gold_value = gold;
        var open = title.btn_iap.GetComponent<Button>().onClick;
        // btn_iap first enables the shop's fade, then calls enableIAPPanel.
        open.AddPersistentListener(shopFade, "enabelPanel");
        open.AddPersistentListener(iap, "enableIAPPanel");
        iap.iapConnectingPanel = Kit.Obj("Connecting", shop.transform, false).AddComponent<ui_panel_fade>();
        var cp = iap.iapConnectingPanel.transform;
        iap.iapConnectingMsg = Kit.Text("iapConnectingMsg", cp, "Connecting to the store");
        iap.iapConnectFailMsg = Kit.Text("iapConnectFailMsg", cp, "Cannot connect to the store");
        iap.text_checking_connecting = Kit.Text("text_checking_connecting", cp, "...");
        Kit.Button("btn_close", cp, iap.iapConnectingPanel, "disablePanel");
        iap.iapBuyingPanel = Kit.Obj("Buying", shop.transform, false).AddComponent<ui_panel_fade>();
        iap.buy_done_window = Kit.Obj("window", iap.iapBuyingPanel.transform).transform;
        iap.buy_done_window_scale = Kit.Tween(iap.buy_done_window.gameObject, PunchScale, Vector3.one * 0.2f, kill: false);   // the window pops at each purchase done
        var w = iap.buy_done_window;
        iap.iapBuyingMsg = Kit.Text("iapBuyingMsg", w, "Buying...");
        iap.iapBuyingFailMsg = Kit.Text("iapBuyingFailMsg", w);
        iap.iapBuyingSuccessMsg = Kit.Text("iapBuyingSuccessMsg", w, "Thank you for your purchase!");
        iap.iapByingCloseButton = Kit.Button("btn_close", w, iap.iapBuyingPanel, "disablePanel").gameObject;
        // packs, prices and golds share an index: i = 0 is goldlow at $0.99 for 1000 gold, and i =
        // 3 is removead at $1.99 for 0 gold.
        string[] packs = { "goldlow", "goldmed", "goldhigh", "removead" }, prices = { "$0.99", "$2.99", "$4.99", "$1.99" };
        int[] golds = { 1000, 3000, 6000, 0 };
        iap.iapBtns = new btn_shop_iap[4];
        for (int i = 0; i < 4; i++)
        {
            var b = iap.iapBtns[i] = Kit.Button("btn_" + packs[i], shop.transform, null, null).gameObject.AddComponent<btn_shop_iap>();
            b.iapCTL = iap;
            b.myCost = golds[i];
            b.textCost = Kit.Text("textCost", b.transform, prices[i]);
            // Only the ad-removal pack gets a description and a purchased text, which starts
            // hidden.
            if (i == 3)
            {
                b.textDescription = Kit.Text("textDescription", b.transform, "Remove ads");
                b.textAlreadyBuy = Kit.Text("textAlreadyBuy", b.transform, "Purchased");
                b.textAlreadyBuy.gameObject.SetActive(false);
            }
            b.backgroundLight = Kit.Add<Image>("backgroundLight", b.transform);
            b.backgroundLight.enabled = false;
            var store = b.gameObject.AddComponent<IAPButton>();
            // The store id is a fixed prefix followed by the pack name.
            store.productId = "com.melvivio.rune100." + packs[i];
            store.onPurchaseComplete.AddPersistentListener(iap, "Fulfill");
            // The failure handler is added at runtime with AddListener, unlike the persistent
            // Fulfill above.
            store.onPurchaseFailed.AddListener(iap.BuyFailed);
            Kit.Fill(b);
        }
        Kit.Fill(iap);
    }

    // The chest (one item), chest_multi (several items) and lootbox prefabs with their mimics and coins, for the shop's chestCTL
    // or the PvE result panel (result, end).
    static GameObject[] ChestPrefabs(chestCTL shop, ui_result_panel result, obj_end_symbol end, Transform coinTarget)
    {
        // One copper and one gold coin object aimed at coinTarget, shared by both chests; the
        // lootbox gets only the gold coin.
        GameObject copper = Coin("coin_copper", coinTarget), goldCoin = Coin("coin_gold", coinTarget);
        var one = Chest<obj_chest>("chest", 0, shop, result, end, copper, goldCoin);
        var multi = Chest<obj_chest_multi_item>("chest_multi", 1, shop, result, end, copper, goldCoin);
        var lb = GoldBox<obj_lootbox>("lootbox", goldCoin);
        lb.buyChestCTL = shop;
        lb.endPanelCTL = end;
        lb.btnSkip = Kit.Button("btnSkip", lb.transform, lb, "pressSkipButton", false).gameObject;
        // The lootbox element is the parent of what Kit.Fill(lb) returns, so all three elements
        // are prefab roots.
        return new[] { one, multi, Kit.Fill(lb).transform.parent.gameObject };
    }

    // The lootbox (shop, end symbol) and the ads box (result panel): a box whose gold coins fly to the gold label.
    static T GoldBox<T>(string name, GameObject coin) where T : MonoBehaviour
    {
        // Adds T under a new prefab of the same name and sets its fields by name, so T must have
        // every field named below.
        var b = Kit.Add<T>(name, Kit.Prefab(name).transform);
        Box(b);
        Kit.Set(b, "lootboxGoldCoinPrefab", coin);
        Kit.Set(b, "gold_appear_snd", Kit.Clips("gold_appear", 1));
        Kit.Set(b, "particleObj02", Kit.Add<ParticleSystem>("particleObj02", b.transform, false).gameObject);
        var n = Kit.Obj("container_loot_gold_number", b.transform, false);
        Kit.Set(b, "container_loot_gold_number", n);
        Kit.Set(b, "text_loot_gold_number", Kit.Text("text_loot_gold_number", n.transform));
        Kit.Set(b, "animate_text_loot_gold_number", Kit.Tween(n, PunchScale, Vector3.one));
        return Kit.Set(b, "animate_comic_talk", Kit.Tween(Kit.Obj("comic_talk", b.transform), PunchScale, Vector3.one));
    }

    /// <summary>
    /// Builds one chest prefab: the chest component, its coins, skip button, particles and a mimic;
    /// T is obj_chest or obj_chest_multi_item.
    /// </summary>
    static GameObject Chest<T>(string name, int number, chestCTL shop, ui_result_panel result, obj_end_symbol end, GameObject copper, GameObject gold)
        where T : MonoBehaviour
    {
        var root = Kit.Prefab(name);
        var c = Kit.Add<T>("chest", root.transform);
        Box(c);
        Kit.Set(c, "buyChestCTL", shop);
        Kit.Set(c, "resultPanelCTL", result);
        Kit.Set(c, "endPanelCTL", end);
        Kit.Set(c, "lootboxCopperCoinPrefab", copper);
        Kit.Set(c, "lootboxGoldCoinPrefab", gold);
        Kit.Set(c, "gold_appear_snd", Kit.Clips("gold_appear", 1));
        Kit.Set(c, "btnSkip", Kit.Button("btnSkip", c.transform, c, "pressSkipButton", false).gameObject);
        // The coin container sits under the prefab root, not under the chest.
        Kit.Set(c, "container_goldCoin", Kit.Obj("coins", root.transform).transform);
        Kit.Set(c, "particleObj01", Kit.Add<ParticleSystem>("particleObj01", c.transform, false).gameObject);
        Kit.Set(c, "particleObj02", Kit.Add<ParticleSystem>("particleObj02", c.transform, false).gameObject);
        // The mimic starts inactive; its number is 0 for the single chest and 1 for the multi
        // chest.
        var m = Kit.Add<obj_mimic>("mimic", c.transform, false);
        Kit.Set(c, "mimicObject", m.gameObject);
        m.myChest = c.transform;
        m.myChestNumber = number;
        m.chestController = shop;
        m.chestController2 = result;
        // For these two chest types exactly one of the two casts is non-null, giving the mimic the
        // chest of its own type.
        m.myCoinChest = c as obj_chest;
        m.myCoinChest2 = c as obj_chest_multi_item;
        m.tapSnd = Kit.Clips("mimic_tap", 1);
        m.clickRotation = Kit.Tween(m.gameObject, PunchRotation, new Vector3(0, 0, 20), "CLICK_ROTATION");
        Kit.Tween(m.gameObject, PunchPosition, new Vector3(0, 100, 0), "MIMIC_JUMP");
        m.textSpeak01 = Kit.Text("textSpeak01", m.transform);
        m.textSpeak02 = Kit.Text("textSpeak02", m.transform);
        m.textSpeak03 = Kit.Text("textSpeak03", m.transform, "Bye!");
        m.textSpeak01.enabled = m.textSpeak02.enabled = m.textSpeak03.enabled = false;
        // the mimic's clip: it leaves after 8 s, dropping the chest it sat in
        m.myAnimator = m.gameObject.AddComponent<Animator>();
        m.myAnimator.AddEvent("Entry", 8f, "setDisappear");
        // In bDisappear the chest sprite goes at 0.5 s and the mimic at 1 s; being attacked ends
        // at 0.3 s.
        m.myAnimator.AddEvent("bDisappear", 0.5f, "disableChestSprite");
        m.myAnimator.AddEvent("bDisappear", 1f, "mimicDisappear");
        m.myAnimator.AddEvent("bBeAttacked", 0.3f, "beAttackDone");
        // The mimic is filled before the chest it belongs to.
        Kit.Fill(m);
        Kit.Fill(c);
        return root;
    }

    // What the chest and the lootbox share: the tapped sprite, its open clip ending in openFinish, the particles.
    static void Box(MonoBehaviour c)
    {
        // Gives the box a sprite, a 2D box collider for taps, and an Animator whose bOpen clip
        // calls openFinish at 1 s; clicks start enabled.
        c.gameObject.AddComponent<SpriteRenderer>();
        c.gameObject.AddComponent<BoxCollider2D>();
        var anim = c.gameObject.AddComponent<Animator>();
        anim.AddEvent("bOpen", 1f, "openFinish");
        Kit.Set(c, "myAnimator", anim);
        Kit.Set(c, "myContainer", c.transform);
        Kit.Set(c, "bEnableClick", true);
        foreach (var f in new[] { "particleBGLight01", "particleBGLight02" }) Kit.Set(c, f, Kit.Add<ParticleSystem>(f, c.transform));
    }

    /// <summary>
    /// A coin prefab with 2D physics and a circle collider whose coin flies to the target text,
    /// with fall and got sounds and a punch on arrival.
    /// </summary>
    static GameObject Coin(string name, Transform target)
    {
        var coin = Kit.Prefab(name);
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Rigidbody2D>();
        coin.AddComponent<CircleCollider2D>();
        var c = coin.AddComponent<obj_lootbox_coin>();
        c.text_coin = target;
        c.gold_fall_snd = Kit.Clips("gold_fall", 1);
        c.gold_got_snd = Kit.Clips("gold_got", 1);
        c.text_coin_scale = Kit.Tween(Kit.Obj("text_coin_scale", coin.transform), PunchScale, Vector3.one);
        Kit.Fill(c);
        return coin;
    }

    /// <summary>
    /// Adds loot to go with one image per loot kind under images; the skin controller is whatever
    /// monsterSkinCTL the canvas holds, if any.
    /// </summary>
    static obj_chest_loot Loot(GameObject go, Transform images)
    {
        var loot = go.AddComponent<obj_chest_loot>();
        loot.monSkinCTL = canvas.GetComponentInChildren<monsterSkinCTL>(true);
        // The adjective and title sprite lists are empty arrays, not null.
        loot.spriteArray_adj = new Sprite[0];
        loot.spriteArray_title = new Sprite[0];
        foreach (var n in lootImages) Kit.Set(loot, "lootimg_" + n, Kit.Add<Image>(n, images));
        return loot;
    }

    // The loot's kind, name and gold texts in the container that scales in.
    static Transform LootText(Transform parent, Component owner, string type, string name, string gold)
    {
        var t = Kit.Obj("container_lootText", parent).transform;
        Kit.Tween(t.gameObject, Scale, Vector3.one);
        // The three field names come from the caller and are set on owner by name.
        foreach (var f in new[] { type, name, gold }) Kit.Set(owner, f, Kit.Text(f, t));
        return t;
    }
}
