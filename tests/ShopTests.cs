/*
 * Each test calls Play, which writes a temporary PlayerPrefs file, sets language and reachability,
 * sends the console into a StringWriter, opens and builds the scene and runs one frame so each
 * script has started. Assertions read the scene through the helpers: Shows reads the renderer
 * flag, InFront the spot LimitTagView.Show uses, Text the committed mesh text, and Count the times
 * a printed line appears in what the stubs wrote. Parallel runs are off because the scene,
 * PlayerPrefs, Application, TempValue and Console.SetOut are all process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the shop scene as the start builds it, on a saved game of its own.
public class ShopTests
{
    /// <summary>
    /// The day of the year, which ShareSuccess is expected to store as ShareTime and the language
    /// test shifts by one.
    /// </summary>
    static readonly int Today = DateTime.Now.DayOfYear;
    /// <summary>
    /// xUnit makes a new class instance per test, so each test counts only its own output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    void Play(string saved, SystemLanguage language = SystemLanguage.English, bool online = true)
    {
        string file = Path.GetTempFileName();
        // Spaces become line breaks, so "Car_2=1 CurrentCar=2" loads as two keys; an empty string
        // gives an empty file and no values.
        File.WriteAllText(file, saved.Replace(' ', '\n'));
        Application.systemLanguage = language;
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        // Set before Open and Build so that lines printed on the first frame are counted too.
        Console.SetOut(output);
        EnginePlayer.Open(file);
        ShopScene.Build();
        EnginePlayer.Frame();
    }

    int Count(string text)
    {
        // Counting by split: with "billing" printed twice the output splits into three pieces,
        // giving 2.
        return output.ToString().Split(text).Length - 1;
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static void Tap(string name) { EnginePlayer.Tap(Find(name)); }
    static bool Shows(string name) { return Find(name).renderer.enabled; }
    static bool InFront(string name) { return ShopScene.InFront(Find(name)); }
    static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().meshText; }
    static int Coins() { return PlayerPrefs.GetInt("CornScore", 0); }

    [Fact]
    public void Consumable_OpensItsNoteWithPayOrMoreByTheCoins()
    {
        Play("CornScore=600");
        Assert.Equal("0", Text("Nitro_Count"));
        Assert.False(Shows("Nitro_CountBg"));
        Tap("Btn_Nitro");
        Assert.True(InFront("GoodsDialogue") && TempValue.staticShopView);
        Assert.Equal("Nitro", TempValue.good_name);
        Assert.Equal("500", Text("note_price"));
        // With 600 coins against a price of 500, the pay note shows and the more note stays
        // hidden.
        Assert.True(Shows("note_price") && Shows("note_pay") && !Shows("note_more") && !Shows("note_equip"));

        PlayerPrefs.SetInt("CornScore", 100);
        Tap("Btn_Nitro");
        // A second tap must leave one GoodsNote copy, not add another; the prefab itself is out of
        // the scene list.
        Assert.Single(EnginePlayer.Objects, go => go.tag == "GoodsNote");
        Assert.True(!Shows("note_price") && !Shows("note_pay") && Shows("note_more"));
    }

    [Fact]
    public void Consumable_At99ShowsTheLimitTagForAWhile()
    {
        Play("Nitro=150");
        // A stored 150 is expected to display as 99, with the count background shown.
        Assert.Equal("99", Text("Nitro_Count"));
        Assert.True(Shows("Nitro_CountBg"));
        Tap("Btn_Nitro");
        Assert.True(InFront("LimitTag") && !InFront("GoodsDialogue") && TempValue.staticShopView);
        // Two seconds are 100 frames of 0.02, past the 1.5 s a LimitTagView stays in front.
        EnginePlayer.Wait(2f);
        Assert.False(InFront("LimitTag") || TempValue.staticShopView);
    }

    [Fact]
    public void ForeverGood_NotOwnedShowsPurchaseWithCoinOrRmbPrice()
    {
        Play("CornScore=5000");
        Tap("Btn_Car_1");
        Assert.True(InFront("ShowGoodsDialogue"));
        Assert.True(Shows("PurchaseBtn") && Find("PurchaseBtn").collider.enabled && !Shows("EquipBtn"));
        Assert.True(Shows("show_note_pay") && !Shows("RMB") && !Shows("show_note_equip"));
        Assert.Equal("3000", Text("show_note_price"));

        Tap("Btn_Car_2");
        Assert.Null(Find("show_note_price"));
        Assert.True(Shows("RMB") && Shows("money") && !Shows("show_note_pay"));
        Assert.Equal("0.99", Text("money"));
        Assert.Equal(6, TempValue.good_pri);
    }

    [Fact]
    public void ForeverGood_OwnedShowsEquipAndTheCurrentMarkFollowsTheChoice()
    {
        Play("Car_2=1 CurrentCar=2");
        Assert.Null(Find("Car_2_Price"));
        Assert.True(Shows("Car_2_Current") && !Shows("Car_1_Current"));
        Tap("Btn_Car_1");
        Tap("Btn_Car_2");
        Assert.True(Shows("EquipBtn") && !Shows("PurchaseBtn") && Shows("show_note_equip") && !Shows("show_note_price"));

        Find("Btn_Car_1").GetComponent<BtnGoodsForever>().SetCurrentPlayer();
        // One frame is run after the direct call before the marks are checked.
        EnginePlayer.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentCar", 0));
        Assert.True(Shows("Car_1_Current") && !Shows("Car_2_Current"));
    }

    [Fact]
    public void CoinPack_OrdersOnlyOnlineAndTheOrderStaysUnpaid()
    {
        Play("CornScore=100", online: false);
        Tap("Btn_Gold01");
        Assert.True(InFront("ConnectionFailedTag"));
        Assert.Equal(0, Count("billing"));

        // Going online between taps: the tap with indexTag 60 orders and the one with 66 must not,
        // leaving one billing line; coins stay at 100 because the billing stub never pays.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Tap("Btn_Gold01");
        Find("Btn_Gold01").GetComponent<BtnGoodsIAP>().indexTag = 66;
        Tap("Btn_Gold01");
        Assert.Equal(1, Count("billing"));
        Assert.Equal(1, Count("billing: order Gold01 at 0.99, unpaid"));
        Assert.Equal(100, Coins());
    }

    [Fact]
    public void PackageCar_OnceItsCarIsOwnedIsGrayAndShowsTheLimit()
    {
        Play("Car_1=1");
        Assert.True(Shows("Package_Car_Gray"));
        Assert.Null(Find("Package_Car_Price"));
        Tap("Btn_Package_Car");
        Assert.Equal(1, Count("sound: sound 94"));
        Assert.True(InFront("PackageLimit") && !InFront("GoodsDialogue"));
    }

    [Fact]
    public void PackageProps_ShowsTheLimitWhileAGoodIsAt99_ElseOpensTheDialog()
    {
        Play("Shield=99 CornScore=1000");
        Assert.False(Shows("Package_Car_Gray"));
        Tap("Btn_Package_Props");
        Assert.True(InFront("PackageLimit") && !InFront("GoodsDialogue"));

        PlayerPrefs.SetInt("Shield", 98);
        // The wait lets the PackageLimit notice go back before the next tap.
        EnginePlayer.Wait(2f);
        Tap("Btn_Package_Props");
        Assert.True(InFront("GoodsDialogue") && Shows("note_pay") && !InFront("PackageLimit"));
        Assert.Equal("800", Text("note_price"));
    }

    [Fact]
    public void Skill_PriceFollowsTheLevelAndLevelFiveOpensNothing()
    {
        Play("Skill_Magnet=2");
        Assert.Equal("400", Text("Skill_Magnet_PriceNum"));
        Tap("Btn_Skill_Magnet");
        Assert.True(InFront("GoodsDialogue"));
        Assert.Equal("400", Text("note_price"));

        // Play can run twice in one test, since it starts a fresh file and scene.
        Play("Skill_Magnet=5");
        Assert.Null(Find("Skill_Magnet_Price"));
        Tap("Btn_Skill_Magnet");
        Assert.False(InFront("GoodsDialogue"));
    }

    /// <summary>
    /// Chinese maps to button 0 and platform 3 (Sina), English to button 1 and platform 2
    /// (Twitter); the first share of the day pays 600, a second one the same day posts nothing.
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.Chinese, "Btn_ShareForCoins0", 3, "Sina")]
    [InlineData(SystemLanguage.English, "Btn_ShareForCoins1", 2, "Twitter")]
    public void ShareForCoins_PostsToTheLanguagesPlatformOnceADay(SystemLanguage language, string button, int platform, string icon)
    {
        Play("CornScore=0", language);
        Tap(button);
        Assert.Equal(1, Count("share: platform " + platform + ", kind 1"));
        Assert.True(InFront("ShareSuccessTag") && Shows(icon + "_Gray") && !Shows(icon));
        Assert.Equal(600, Coins());

        EnginePlayer.Wait(2f);
        Tap(button);
        Assert.True(InFront("ShareMoreThanOneTag"));
        Assert.Equal(1, Count("share:"));
        Assert.Equal(600, Coins());
    }

    [Fact]
    public void ShareFromGamePauseAndShopShow_PostTheirNumbersAfterTheSound()
    {
        Play("");
        TempValue.curLandsType = 3;
        Tap("Btn_ShareInGame");
        Tap("Btn_ShareInPause");
        Tap("Btn_ShareInShopShow");
        string said = output.ToString();
        // The click sound must be printed before the in-game post carrying the score label's 1234.
        Assert.True(said.IndexOf("sound: sound 75") < said.IndexOf("share: platform 1, kind 2, value 1234"));
        Assert.Contains("share: platform 6, kind 2, value 3", said);
        Assert.Contains("share: platform 2, kind 2, value 0", said);
        Assert.Equal(3, Count("sound: sound 75"));
    }

    [Fact]
    public void Callbacks_BuyCornsAddsThousandsAndShareSuccessRecordsTheDay()
    {
        // ShareTime=1 is another day unless Today is 1; "3" is expected to add 3000 (50 to 3050)
        // and the share 600 more (3650).
        Play("CornScore=50 ShareTime=1");
        GameObject callback = Find("IAPSuccessCallback");
        callback.SendMessage("BuyCornsSuccess", "3");
        Assert.Equal(3050, Coins());
        callback.SendMessage("ShareSuccess", "1");
        Assert.Equal(3650, Coins());
        Assert.Equal(Today, PlayerPrefs.GetInt("ShareTime", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("SharePlat_fb", -1));
        Assert.True(InFront("ShareSuccessTag") && Shows("Facebook_Gray") && !Shows("Facebook"));
    }

    [Fact]
    public void Language_ChoosesTheTagsAndDropsAnotherDaysRecords()
    {
        // Today % 365 + 1 is never Today: day 100 gives 101, day 365 gives 1 and day 366 gives 2,
        // so the stored share record belongs to another day and should be dropped at start.
        Play("ShareTime=" + (Today % 365 + 1) + " SharePlat_fb=1");
        Assert.Equal(-1, PlayerPrefs.GetInt("SharePlat_fb", -1));
        Assert.True(Shows("Facebook") && !Shows("Facebook_Gray") && !Shows("Sina"));

        Play("ShareTime=" + Today + " SharePlat_sina=3", SystemLanguage.Chinese);
        Assert.True(Shows("Sina_Gray") && !Shows("Sina") && Shows("Tencent") && !Shows("Twitter"));
    }

    [Fact]
    public void CloseButton_TakesTheNoteAndTheDialogAway()
    {
        Play("CornScore=600");
        Tap("Btn_Nitro");
        Tap("Btn_Close");
        Assert.Null(GameObject.FindWithTag("GoodsNote"));
        // z -270 is the dialog's parked depth, so it has gone back to its start spot.
        Assert.Equal(-270f, Find("GoodsDialogue").transform.position.z);
        Assert.False(InFront("GoodsDialogue") || TempValue.staticShopView);
    }
}
