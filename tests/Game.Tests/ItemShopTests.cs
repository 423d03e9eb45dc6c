/*
 * Tests for the backpack's use and compound actions, the diamond shop, the fast shop for missing
 * resources, and diamond recharges. Each step clicks UI paths built from the Pack, Row and Goods
 * constants, waits, and checks Player properties and ItemDatabase counts. Every test starts with
 * Home or OpenBackPack because an earlier test may have left another screen open. Tests that
 * change shared state put it back: the paid-purchase switch in a finally block, and wood and the
 * build queue at the end.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ItemShopTests
{
    const string Pack = "Secondary/BackPackView/";
    /// <summary>
    /// Row and Goods point at cloned rows by the name they all share.
    /// </summary>
    const string Row = Pack + "Center/BackPackScrollView/UITable/PropBarItem(Clone)";
    const string Goods = Pack + "Center/ShopPanel/UIScrollView/UIGrid/Page2/UITable/GoodsItem(Clone)";

    /// <summary>
    /// Read again on each access, so polled waits see new values.
    /// </summary>
    static int Diamonds { get { return DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency); } }

    /// <summary>The home city with its HUD shown (a test before may have left another screen).</summary>
    static void Home()
    {
        GameFixture.RunUntil(() => GameMain.instance.fsm.State > SceneState.Login);
        if (GameMain.instance.fsm.State != SceneState.Home)
            GameMain.instance.fsm.State = SceneState.Home;
        GameFixture.RunUntil(() => GameObject.Find("ScenePos") != null);
        UIManager.Instance.ShowView("MainUIView");
        // ResourceTitleView holds Btn_Diamond, which the recharge tests click.
        UIManager.Instance.ShowView("ResourceTitleView");
    }

    static void OpenBackPack()
    {
        Home();
        Commands.Click("Default/MainUIView/Bottom/Btn_BackPack");
        Commands.Click(Pack + "Top/Tog_BackPack");
        // The title is compared in the current language, so the check holds under either language.
        GameFixture.RunUntil(() => Commands.Show().Contains("Lab_Title \"" + LanguageManager.Instance.GetLanguage("ITEM") + "\""));
    }

    /// <summary>The first shown child of parent that has a shown node at path (rows share one name).</summary>
    internal static GameObject ShownIn(string parent, string path)
    {
        // Only direct children of parent are searched, and path is looked up under each one. Null
        // means no active match, which the fast shop test uses to assert that the buy button is
        // gone.
        foreach (Transform row in Commands.FindUI(parent).transform)
        {
            Transform t = row.Find(path);
            if (t != null && t.gameObject.activeInHierarchy)
                return t.gameObject;
        }
        return null;
    }

    [Fact]
    public void UsingAnItemStopsAtTheStockAndTheBackpackLosesIt()
    {
        OpenBackPack();
        ItemData item = DatabaseManager.ItemDatabase.GetItem(2003);
        // Cells are numbered from 1 in GetPropList order, so the item at index 0 sits in Cell1.
        int cell = DatabaseManager.ItemDatabase.GetPropList().IndexOf(item) + 1;
        int id = item.config.id, held = item.Number, gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        Commands.Click(Row + "/Cell" + cell + "/PropItem(Clone)");
        Commands.Click(Row + "/Tip/Btn_Use");
        // Asking for 5 more than held gets clamped to the stock: with 3 held, 8 is typed and the
        // field shows 3.
        Commands.Type("Pupop/UIUseItemPanelView/Center/Slider_Bar/Inp_Value", (held + 5).ToString());
        Assert.Contains("Inp_Value [" + held + "]", Commands.Show());
        Commands.Click("Pupop/UIUseItemPanelView/Center/Btn_Use");

        // Using the last of the stock removes the item, so GetItem returns null.
        GameFixture.RunUntil(() => DatabaseManager.ItemDatabase.GetItem(id) == null);
        // Gold grows by the third value of the item's drop entry "1", times the count used.
        Assert.Equal(gold + item.config.drop["1"][2] * held, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        // The message must end with the item name, a star and the count.
        Assert.Contains("Lab_ShowDes \"恭喜！您成功使用" + item.Name + "*" + held + "\"", Commands.Show());
        // The number of item cells in the dump must match the list, so no cell for the used-up
        // item remains.
        Assert.Equal(DatabaseManager.ItemDatabase.GetPropList().Count, CountOf(Commands.Show(), "PropItem(Clone)"));
    }

    [Fact]
    public void FiveFragmentsCompoundIntoTheItemTheyMake()
    {
        OpenBackPack();
        ItemData fragment = DatabaseManager.ItemDatabase.GetItem(2005);
        ItemData made = DatabaseManager.ItemDatabase.GetItem(2002);
        // made is null when none is held, so the count starts at 0.
        int fragments = fragment.Number, before = made == null ? 0 : made.Number;

        Commands.Click(Row + "/Cell" + (DatabaseManager.ItemDatabase.GetPropList().IndexOf(fragment) + 1) + "/PropItem(Clone)");
        Commands.Click(Row + "/Tip/Btn_Compound");
        // The label shows held fragments over the 5 one compound takes.
        Assert.Contains("Lab_Num \"" + fragments + "/5\"", Commands.Show());
        Commands.Click(Pack + "CompoundItemPanel/Btn_Compound");

        GameFixture.RunUntil(() => fragment.Number == fragments - 5);
        // One compound uses five fragments and makes exactly one item.
        Assert.Equal(before + 1, DatabaseManager.ItemDatabase.GetItem(2002).Number);
        // No closing quote, so text after the item name still matches.
        Assert.Contains("Lab_ShowDes \"恭喜！合成成功获取" + DatabaseManager.ItemDatabase.GetItem(2002).Name, Commands.Show());
    }

    [Fact]
    public void BuyingGoodsCostsDiamondsAndPutsTheItemInTheBackpack()
    {
        OpenBackPack();
        Commands.Click(Pack + "Top/Tog_Shop");
        // Waiting for a goods label makes sure the shop page has loaded before clicking.
        GameFixture.RunUntil(() => Commands.Show().Contains("Lab_Discount \"Off20\""));
        int diamonds = Diamonds;
        ItemData had = DatabaseManager.ItemDatabase.GetItem(2001);
        int before = had == null ? 0 : had.Number;

        Commands.Click(Goods + "/Btn_Buy");
        Commands.Type("Pupop/UIBuyGoodsView/Center/Slider_Bar/Inp_Value", "100000");
        // An oversized amount is clamped to what the diamonds buy at 10 each: 95 diamonds gives 9.
        Assert.Contains("Inp_Value [" + diamonds / 10 + "]", Commands.Show());
        Commands.Type("Pupop/UIBuyGoodsView/Center/Slider_Bar/Inp_Value", "2");
        Commands.Click("Pupop/UIBuyGoodsView/Center/Btn_Buy");

        // Two goods at 10 diamonds each cost 20.
        GameFixture.RunUntil(() => Diamonds == diamonds - 20);
        Assert.Equal(before + 2, DatabaseManager.ItemDatabase.GetItem(2001).Number);
        // This label uses ResourceCountConversion, unlike the HUD's SetDiamondNum.
        Assert.Contains("Lab_Diamond \"" + MathUtil.ResourceCountConversion(diamonds - 20) + "\"", Commands.Show());
    }

    [Fact]
    public void FastShopSellsWhatIsLackingAndShowsItBought()
    {
        Home();
        int gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        UIManager.Instance.ShowView("FastShopView");
        // Asks the shop for a gold target 3600 above what is held, so exactly 3600 is missing.
        UIManager.Instance.SendNotification("OpenShop", (int)eShopType.FastShopGold, gold + 3600, null, null);
        Assert.Contains("Lab_Title \"" + LanguageManager.Instance.GetPropertyName(101) + "\"", Commands.Show());
        int diamonds = Diamonds;

        UICamera.Click(ShownIn("Pupop/FastShopView/Center/UIScrollView/UIGrid", "Btn_Buy"));
        GameFixture.RunUntil(() => Commands.Show().Contains("TipAndWraning/DialogView"));
        // Button0 confirms the diamond payment.
        Commands.Click("TipAndWraning/DialogView/Center/Button0");

        GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 3600);
        // The price is MathUtil.QuickResToDiamond for the 3600 gold bought.
        Assert.Equal(diamonds - MathUtil.QuickResToDiamond(eProperty.Gold, 3600), Diamonds);
        // Once nothing is missing, no row shows a buy button.
        Assert.Null(ShownIn("Pupop/FastShopView/Center/UIScrollView/UIGrid", "Btn_Buy"));
        Commands.Click("Pupop/FastShopView/Center/Btn_Back");
    }

    [Fact]
    public void TheStoreRefusesARechargeAndNoDiamondsCome()
    {
        Home();
        Commands.Click("Pupop/ResourceTitleView/Top/Btn_Diamond");
        int diamonds = Diamonds;
        Commands.Click("Default/RechargeView/Top/RechargeScroll/RechargeGrid/RechargeItem(Clone)/Btn_Buy");

        // With AndroidDevice.PurchasePaid false, which is how the next test leaves it, the
        // purchase fails.
        GameFixture.RunUntil(() => Commands.Show().Contains(LanguageManager.Instance.GetLanguage("GOOGLE_PAY_FAILED")));
        Assert.Equal(diamonds, Diamonds);
        Commands.Click("Default/RechargeView/Top/BackBtn");
    }

    [Fact]
    public void APaidRechargeGivesThePacksDiamondsWithItsFirstGiftOnce()
    {
        Home();
        Commands.Click("Pupop/ResourceTitleView/Top/Btn_Diamond");
        const string buy = "Default/RechargeView/Top/RechargeScroll/RechargeGrid/RechargeItem(Clone)/Btn_Buy";
        // The pack's RechargeConfig comes from the parameter of the button's listener.
        RechargeConfig pack = UIEventListener.Get(Commands.FindUI(buy)).parameter as RechargeConfig;
        int diamonds = Diamonds;
        AndroidDevice.PurchasePaid = true;
        try
        {
            Commands.Click(buy);
            // The first purchase adds rewardGem plus fristGive and the second adds only rewardGem.
            // With 100 and 50, that is +150 and then +250 in total.
            GameFixture.RunUntil(() => Diamonds == diamonds + pack.rewardGem + pack.fristGive);
            Commands.Click(buy);
            GameFixture.RunUntil(() => Diamonds == diamonds + 2 * pack.rewardGem + pack.fristGive);
        }
        finally
        {
            // Reset so later recharges are refused again.
            AndroidDevice.PurchasePaid = false;
        }
        Assert.Contains("Label_Diamond_Num \"" + MathUtil.SetDiamondNum(Diamonds) + "\"", Commands.Show());
        Commands.Click("Default/RechargeView/Top/BackBtn");
    }

    [Fact]
    public void PayingDiamondsForWhatALevelUpLacksLetsItGoOn()
    {
        Home();
        BuildingDatabase db = DatabaseManager.BuildingDatabase;
        // An ongoing build is finished for free first, so the queue afterwards can only hold this
        // level-up.
        if (db.buildQueue != null)
        {
            db.ReqsBuildFree(db.GetBuilding(db.buildQueue.areaID));
            GameFixture.RunUntil(() => db.buildQueue == null);
        }
        BuildingData mine = db.GetBuilding(9301);
        BuildingConfig next = db.GetBuildingConfig(mine.config.upgradeTo);
        // Wood is set to 100 below the next level's cost by adding the difference, which may be
        // negative. For a cost of 1000 and 1500 held, wood becomes 900 and -600 is sent.
        int wood = next.buildingExpend["2"][2] - 100, had = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        Client.Instance.ClientSender.Cmd("102", (wood - had).ToString());
        GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood) == wood);
        int diamonds = Diamonds;

        db.ReqsBuildRef(BuildRequestCommand.LevelUp, 9301, next);
        // The lack popup shows the missing 100.
        Assert.Contains("Lab_Num \"100\"", Commands.Show());
        Commands.Click("Pupop/BuyLackPropertyView/Center/Btn_Buy");

        GameFixture.RunUntil(() => db.buildQueue != null && db.buildQueue.areaID == 9301);
        // Buying the missing wood costs QuickResToDiamond for 100 wood.
        Assert.Equal(diamonds - MathUtil.QuickResToDiamond(eProperty.Wood, 100), Diamonds);
        // Finishes the build and adds the starting wood back.
        db.ReqsBuildFree(mine);
        GameFixture.RunUntil(() => db.buildQueue == null);
        Client.Instance.ClientSender.Cmd("102", had.ToString());
        GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood) >= had);
    }

    static int CountOf(string text, string part)
    {
        int n = 0;
        // Each search restarts one character after the last match, so overlapping matches count:
        // "aa" occurs twice in "aaa".
        for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1))
            n++;
        return n;
    }
}
