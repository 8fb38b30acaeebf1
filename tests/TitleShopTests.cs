// Issue 8, J17-J18: chests bought with gold (one item, several items, the mimic, the gamble lootbox) and the in-app panel.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class TitleShopTests
{
    /// <summary>
    /// Chest is the tappable single chest spawned in the rank-up container, and Loot is the prefix
    /// of the loot text lines; both are matched against Play.Do output.
    /// </summary>
    const string Chest = "Canvas/ChestPanel/container_rankup/chest(Clone)/chest", Loot = "Canvas/ChestPanel/obj_ChestItem/container_lootText/";

    // Title with `gold` saved, the shop opened; `seed`, set right before the test's buy tap, fixes the loot and the mimic roll.
    static string Shop(int gold, int seed, Action setup = null)
    {
        Play.Title(() =>
        {
            PlayerPrefs.SetInt("DB_INT_GOLD", gold);
            setup?.Invoke();
        });
        // The collection count is taken once the title has loaded, so Owned() counts only items
        // gained after that point.
        owned0 = GS.getTotalCollectionNumber();
        var s = Play.Do("tap Canvas/btn_iap");
        // Because the seed is set here and not inside setup, random draws made while the title and
        // shop load cannot shift the sequence the buy tap sees.
        UnityEngine.Random.InitState(seed);
        return s;
    }

    /// <summary>
    /// Static baseline shared by the tests in this class and reset by every Shop call; Owned() only
    /// means something after one.
    /// </summary>
    static int owned0;
    static int Owned() => GS.getTotalCollectionNumber() - owned0;

    [Fact]
    public void OneItemChestPaysOpensGivesOneLootAndCloses()
    {
        Shop(2000, 5);
        // Dragging away from the button must not buy, so gold stays at 2000; a real tap then costs
        // 300 (2000 down to 1700), and three seconds later the chest can be tapped.
        Play.Do("drag Canvas/Shop/btn_chest1 900 900", "wait 1");
        Assert.Equal(2000, GS.getGold());
        // Appending "\n" to both sides makes the match end exactly at the chest path, so a deeper
        // line such as the mimic child cannot satisfy it.
        Assert.Contains("tap  " + Chest + "\n", Play.Do("tap Canvas/Shop/btn_chest1", "wait 3") + "\n");
        Assert.Equal(1700, GS.getGold());
        Assert.Contains("text Canvas/text_coin: 1700", Host.Show());
        Assert.Contains("chestFall", AudioSource.playLog);
        var s = Play.Do("tap " + Chest, "wait 3");
        Assert.Contains(Loot + "text_lootType: World story", s);
        Assert.Contains(Loot + "text_lootName: ", s);
        // Exactly one enabled Image under the item object, meaning a single loot picture is shown.
        Assert.Single(Host.Find("Canvas/ChestPanel/obj_ChestItem").GetComponentsInChildren<Image>(), i => i.enabled);
        Assert.Equal(1, Owned());
        // Ten seconds later the panel has closed and gold is above the 1700 left after paying.
        s = Play.Do("wait 10");
        Assert.DoesNotContain("ChestPanel", s);
        Assert.True(GS.getGold() > 1700);
        Play.NoErrors();
    }

    [Fact]
    public void ShortGoldTakesNothingAndSaysSo()
    {
        // 299 is one below the 300 price, so the tap shows the warning, opens no chest and takes
        // nothing; after ok, a second tap warns again, and ok followed by escape closes the shop.
        Shop(299, 1);
        var s = Play.Do("tap Canvas/Shop/btn_chest1", "wait 1");
        Assert.Contains("text Canvas/Shop/notEnoughGold: Not enough gold", s);
        Assert.DoesNotContain("ChestPanel", s);
        Play.Do("tap Canvas/Shop/notEnoughGold/btn_ok", "wait 1");
        Assert.Contains("Shop/notEnoughGold: Not enough gold", Play.Do("tap Canvas/Shop/btn_chest1", "wait 1"));
        Assert.DoesNotContain("Canvas/Shop", Play.Do("tap Canvas/Shop/notEnoughGold/btn_ok", "key escape", "wait 1"));
        Assert.Equal(299, GS.getGold());
        Play.NoErrors();
    }

    [Fact]
    public void MultiItemChestGivesItemsOneByOneThenListsThem()
    {
        Shop(2000, 2);
        // The three-item chest is sampled every 0.4 s for 7.2 s; the third path segment is the
        // shown item's node, and at most one may appear per sample.
        Play.Do("tap Canvas/Shop/btn_chest2", "wait 3", "tap Canvas/ChestPanel/container_rankup/chest_multi(Clone)/chest");
        var shown = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 18; i++)
        {
            var items = Play.Do("wait 0.4").Split('\n').Where(l => l.Contains("ChestPanel/multiLootItem")).Select(l => l.Split('/')[2]).Distinct();
            Assert.True(items.Count() <= 1);
            shown.UnionWith(items);
        }
        // All three items must have been shown one at a time, and the result list then names three
        // distinct rows by their fourth segment.
        Assert.Equal(3, shown.Count);
        var s = Play.Do("wait 3");
        var list = s.Split('\n').Where(l => l.StartsWith("text Canvas/ChestPanel/lootResult/item")).ToList();
        Assert.Equal(3, list.Select(l => l.Split('/')[3]).Distinct().Count());
        Assert.Contains("show_loot_result_list", AudioSource.playLog);
        // Each of the three items either joins the collection or is listed with a gold value, so
        // the two counts add up to 3.
        Assert.Equal(3, Owned() + list.Count(l => l.Contains("text_goldValue")));
        Play.Do("tap Canvas/ChestPanel/lootResult/btn_close", "wait 1");
        Assert.DoesNotContain("ChestPanel", Play.Do("wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void MimicTalksShootsCoinsWhenTappedThenDropsARealChest()
    {
        // The test flag makes the mimic appear whatever the seeded roll gives.
        Shop(2000, 1, () => PlayerPrefs.SetInt(GS.DB_BOOL_TEST_FLAG_MIMIC_ALWAYS_APPEAR, 1));
        var s = Play.Do("tap Canvas/Shop/btn_chest1", "wait 3", "tap " + Chest, "wait 3.5");
        Assert.Matches("mimic/textSpeak0[12]: (Tap me|I'm no|Want my)", s);
        s = Play.Do("tap " + Chest + "/mimic", "wait 6.5");
        // 1700 left after paying plus 1 coin from the single tap on the mimic.
        Assert.Equal(1701, GS.getGold());
        Assert.Contains("mimic/textSpeak03: Bye!", s);
        // A second chest clone drops after the mimic says goodbye, and opening it gives ordinary
        // loot with no mimic.
        Assert.Contains("chest(Clone)[1]/chest", s);
        s = Play.Do("wait 1.5", "tap " + Chest, "wait 3");
        Assert.Contains(Loot + "text_lootType", s);
        Assert.DoesNotContain("mimic", s);
        Play.NoErrors();
    }

    [Fact]
    public void GambleLootboxShootsItsCoinRangeIntoTheGold()
    {
        Assert.Contains("text Canvas/Shop/btn_chest3/textDescription: 200 to 1000 coins", Shop(2000, 3));
        Play.Do("tap Canvas/Shop/btn_chest3", "wait 3", "tap Canvas/ChestPanel/container_rankup/lootbox(Clone)/lootbox");
        var s = Play.Do("wait 10");
        // The 200 to 1000 description is read before buying; the purchase leaves 1500 of 2000, so
        // the win is gold minus 1500, and it must match the printed amount.
        int won = GS.getGold() - 1500;
        Assert.InRange(won, 200, 1000);
        Assert.Contains("text_loot_gold_number: You got " + won + " gold!", s);
        Assert.DoesNotContain("ChestPanel", Play.Do("wait 8"));
        Play.NoErrors();
    }

    [Fact]
    public void InAppPanelFailsToConnectAndTheStoreRefusesPurchases()
    {
        // With ads already removed, the remove-ads button shows Purchased and cannot be tapped;
        // the store reports a failed connection within six seconds, and a later buy fails without
        // touching gold.
        var s = Shop(2000, 1, () => PlayerPrefs.SetInt(GS.DB_BOOL_AD_REMOVED, 1));
        Assert.Contains("text Canvas/Shop/Connecting/iapConnectingMsg: Connecting", s);
        Assert.Contains("text Canvas/Shop/btn_removead/textAlreadyBuy: Purchased", s);
        Assert.DoesNotContain("tap  Canvas/Shop/btn_removead", s);
        Assert.Contains("iapConnectFailMsg: Cannot connect", Play.Do("wait 6"));
        s = Play.Do("tap Canvas/Shop/btn_goldlow");
        Assert.Contains("text Canvas/Shop/Buying/window/iapBuyingFailMsg: Purchase failed (error 0x05)", s);
        Assert.Contains("tap  Canvas/Shop/Buying/window/btn_close", s);
        Assert.Equal(2000, GS.getGold());
        Play.NoErrors();
    }

    [Fact]
    public void FulfilledGoldPackAndRemoveAdsAreGranted()
    {
        Shop(2000, 1);
        Play.Do("tap Canvas/Shop/btn_goldmed");
        // Fulfill is called directly with a Product built from the id, without going through a
        // store; the medium pack takes gold from 2000 to 5000 and starts the gold particle and
        // sound at once, while the success message appears within three seconds.
        var iap = Play.Get<iapManager>("Canvas/Shop");
        iap.Fulfill(new Product("com.melvivio.rune100.goldmed"));
        Assert.Equal(5000, GS.getGold());
        Assert.True(iap.particle_add_gold.isPlaying);
        Assert.Contains("buy_coin_snd", AudioSource.playLog);
        Assert.Contains("iapBuyingSuccessMsg", Play.Do("wait 3"));
        Assert.Contains("text Canvas/text_coin: 5000", Host.Show());
        // Remove-ads sets the saved flag as soon as it is fulfilled, and the button shows
        // Purchased by the next 0.1 s step.
        iap.Fulfill(new Product("com.melvivio.rune100.removead"));
        Assert.True(GS.getBool(GS.DB_BOOL_AD_REMOVED));
        Assert.Contains("text Canvas/Shop/btn_removead/textAlreadyBuy: Purchased", Play.Do("wait 0.1"));
        Play.NoErrors();
    }
}
