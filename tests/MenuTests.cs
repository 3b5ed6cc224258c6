/*
 * Drives the game's boot, main menu, shop, sound and coin purchases through the Play helpers and
 * the stubbed engine. Each test opens the game with Play.Start or Play.Menu, sometimes from
 * progress built by Play.Progress. It advances simulated time with Engine.Run, clicks objects by
 * name, and checks open panels, gold, PlayerPrefs keys, labels and the log. Timed checks bracket a
 * moment between two runs, and Play.Restart reloads the game to show what was saved.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BootLoadsProgressShowsAnInterstitialAndOpensTheMenu()
    {
        // The interstitial request is expected between 0.9 s and 1.1 s after boot. Its display is
        // expected between 6.9 s (0.9 + 0.2 + 5.8) and 7.1 s.
        Play.Start(Play.Progress(3, 2500, best: 7));
        Engine.Run(0.9f);
        Assert.DoesNotContain("interstitial requested", Play.Log.ToString());
        Engine.Run(0.2f);
        Assert.Contains("interstitial requested", Play.Log.ToString());
        Engine.Run(5.8f);
        Assert.DoesNotContain("interstitial shown", Play.Log.ToString());
        Engine.Run(0.2f);
        Assert.Contains("interstitial shown", Play.Log.ToString());
        Assert.True(MainMennu.current);
        Assert.True(AllGame.current && Sound.Instance);
        // Exactly one object with a Camera must exist once the menu is open.
        Assert.Single(Engine.Objects, g => g.GetComponent<Camera>() != null);
        Assert.Equal(2500, AllGame.current._Allgold.Get());
        Assert.Equal("Best Heroes : 7", MainMennu.current._textBestZombie.text);
    }

    [Fact]
    public void ProgressIsSavedAndATamperedValueLoadsAsMinusOne()
    {
        Play.Start();
        Assert.Equal(1, PlayerPrefs.GetInt("T1"));
        // A fresh start stores E1 as 1 and E1Ex as that value plus GuardedInt.GuardOffset.
        Assert.Equal(1 + GuardedInt.GuardOffset, PlayerPrefs.GetInt("E1Ex"));
        AllGame.current._Allgold.Add(300);
        AllGame.current.SaveAll();
        Play.Restart();
        Assert.Equal(300, AllGame.current._Allgold.Get());
        Assert.False(GuardedInt.Hack);
        // A1 is overwritten directly rather than through the guarded value, so the next load must
        // set GuardedInt.Hack and read gold as -1.
        PlayerPrefs.SetInt("A1", 99999);
        Play.Restart();
        Assert.True(GuardedInt.Hack);
        Assert.Equal(-1, AllGame.current._Allgold.Get());
    }

    [Fact]
    public void MenuPanelsOpenAndCloseFromTheirButtons()
    {
        Play.Menu();
        Assert.Equal("Welcome", Play.OpenPanel());
        // Each pair is a button to click and the panel that must then be open; the last step
        // leaves ConfirmExit open for YesExit.
        string[][] steps = {
            new[] { "Shop", "IAP" }, new[] { "ExitIap", "Welcome" }, new[] { "Shop", "IAP" }, new[] { "ButtonCoin", "IAPCash" },
            new[] { "ButtonItem", "IAP" }, new[] { "ExitIap", "Welcome" }, new[] { "BGCoin", "IAPCash" }, new[] { "ExitIapCash", "Welcome" },
            new[] { "ExitGame", "ConfirmExit" }, new[] { "NoExit", "Welcome" }, new[] { "ExitGame", "ConfirmExit" } };
        foreach (string[] step in steps)
        {
            Play.Click(step[0]);
            Assert.Equal(step[1], Play.OpenPanel());
        }
        Play.Click("YesExit");
        Assert.True(Engine.QuitRequested);

        // Every fifth run opens the ads panel, since the advertised app is not installed.
        Play.Menu(Play.Progress(5, 0));
        Assert.Equal("MyAds", Play.OpenPanel());
        // The run count read back is 6, one more than the 5 given to Progress.
        Assert.Equal(6, AllGame.current._countRun);
        Play.Click("NoMyAds");
        Assert.Equal("Welcome", Play.OpenPanel());
    }

    [Fact]
    public void SoundButtonSwapsItsSpriteAndSilencesEffects()
    {
        Play.Menu();
        Play.Click("ButtonSound");
        Assert.False(Sound.SoundSfx);
        Assert.Equal("SoundOff", Play.Object("ButtonSound").GetComponent<SpriteRenderer>().sprite.name);
        Sound.Instance.PlaySoundFX(2);
        Sound.Instance.PlaySoundFXLoop(0);
        // With effects off, neither a one-shot effect nor any SoundFXMulty0 copy started by the
        // loop may be playing.
        Assert.False(Play.Playing("SoundFX2"));
        Assert.DoesNotContain(Engine.Objects, g => g.name.StartsWith("SoundFXMulty0(") && g.GetComponent<AudioSource>().isPlaying);
        Play.Click("ButtonSound");
        Assert.Equal("SoundOn", Play.Object("ButtonSound").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Play.Playing("SoundFX0"));

        // In a run, the pause panel's Sound button tints itself.
        Play.Click("Play");
        Engine.Run(1);
        Play.Click("PauseGame");
        Play.Click("Sound");
        // The filter picks, among objects named Sound, the one with IconGame.
        SpriteRenderer tint = Play.Object("Sound", g => g.GetComponent<IconGame>() != null).GetComponent<SpriteRenderer>();
        Assert.False(Sound.SoundSfx);
        // The cast divides each byte by 255, so 105 becomes about 0.412; both sides are then Color
        // values computed the same way.
        Assert.Equal((Color)new Color32(105, 82, 180, 255), tint.color);
        Play.Click("Sound");
        Assert.Equal(Color.white, tint.color);
    }

    [Fact]
    public void RatingOpensTheStorePageAndGoogleShowsTheLeaderboard()
    {
        Play.Menu();
        Play.Click("Rating");
        Assert.Contains("OpenURL: " + DataGame.linkGame, Play.Log.ToString());
        Play.Click("Google");
        Assert.Contains("leaderboard", Play.Log.ToString());
    }

    [Fact]
    public void ShopUpgradesAreChargedOnlyWhenTheGoldCoversThem()
    {
        MainMennu menu = Play.Menu(Play.Progress(1, 1400));
        AllGame game = AllGame.current;
        Play.Click("Shop");
        // With 1400 gold, Item1 is priced 1000 and shown white; buying it leaves 400 and raises E1
        // to 2.
        Assert.Equal("1000", menu._textItem1.text);
        Assert.Equal(Color.white, menu._textItem1.color);
        Play.Click("Item1");
        Assert.Equal(400, game._Allgold.Get());
        Assert.Equal(2, game._CountStartZombie.Get());
        Assert.Equal(2, PlayerPrefs.GetInt("E1"));
        Assert.Equal("2000", menu._textItem1.text);
        // After the purchase, 400 gold is short of the new 2000 price and of Item2's 700, so both
        // labels turn red.
        Assert.Equal(Color.red, menu._textItem1.color);
        Assert.Equal(Color.red, menu._textItem2.color);

        // Short of gold: the coin shop opens and nothing is charged.
        Play.Click("Item2");
        Assert.Equal("IAPCash", Play.OpenPanel());
        Assert.Equal(400, game._Allgold.Get());

        // Gold is now 1400. Item2 costs 700, leaving 700, and a second click charges nothing
        // because the item is already available.
        game._Allgold.Add(1000);
        Play.Click("ButtonItem");
        Play.Click("Item2");
        Assert.Equal(700, game._Allgold.Get());
        Assert.Equal(1, game._X2ZBAvalable.Get());
        Assert.Equal("Avaiable", menu._textItem2.text);
        Play.Click("Item2");
        Assert.Equal(700, game._Allgold.Get());
        Assert.Equal("IAP", Play.OpenPanel());
        Play.Click("Item3");
        Assert.Equal(200, game._Allgold.Get());
        Assert.Equal(1, PlayerPrefs.GetInt("F1"));
        Assert.Equal(Color.green, menu._textItem3.color);
    }

    [Fact]
    public void PriceTagLabelsAndPurchasesFollowTheShopRules()
    {
        Play.Menu(Play.Progress(1, 400));
        // An IconHaveText whose name is not an item keeps the ID set in the inspector: 1, double coins.
        GameObject tag = new GameObject("PriceTag");
        tag.transform.position = new Vector3(5, -3, 0);
        tag.AddComponent<SpriteRenderer>();
        tag.AddComponent<BoxCollider2D>();
        IconHaveText price = tag.AddComponent<IconHaveText>();
        price.ID = 1;
        // Running 0.1 s lets the tag draw its label into Engine.Labels; the price is 500 against
        // 400 gold, so the label is red.
        Engine.Run(0.1f);
        Assert.Contains(" 500", Engine.Labels);
        Assert.Equal(Color.red, price.smallFont.normal.textColor);
        Play.Click("PriceTag");
        Assert.Equal(400, AllGame.current._Allgold.Get());
        Assert.Equal(2, MainMennu.SubstateMM);

        // At 500 gold the purchase goes through, leaving 0 and turning the label to Avaiable in
        // yellow.
        AllGame.current._Allgold.Add(100);
        Play.Click("PriceTag");
        Assert.Equal(0, AllGame.current._Allgold.Get());
        Assert.Equal(1, AllGame.current._X2CoinAvalable.Get());
        Assert.Contains("Avaiable", Engine.Labels);
        Assert.Equal(Color.yellow, price.smallFont.normal.textColor);

        Play.Click("BGCoin");
        Assert.Contains("9.99 $", Engine.Labels);
    }

    [Fact]
    public void CoinPacksAnswerUnpaidAndCreditWhenPaid()
    {
        MainMennu menu = Play.Menu();
        Play.Click("BGCoin");
        Play.Click("IAP1");
        Assert.Contains("purchaseFailedEvent", Play.Log.ToString());
        Assert.Equal(0, AllGame.current._Allgold.Get());

        OpenIAB.paidForTests = true;
        Program.Click("IAP2");
        Assert.Equal(30000, AllGame.current._Allgold.Get());
        Assert.Equal(30000, PlayerPrefs.GetInt("A1"));
        Assert.Equal("30000", menu._textCoin.text);
        tk2dTextMesh message = Play.Object("TextAppear").GetComponent<tk2dTextMesh>();
        Assert.Equal("Get 30.000 Coin", message.text);
        float y = message.transform.position.y;
        // The message must rise within 1 s and be gone by 2.1 s. Assert.False relies on a
        // destroyed object testing false.
        Engine.Run(1);
        Assert.True(message.transform.position.y > y);
        Engine.Run(1.1f);
        Assert.False(message);
    }

    [Fact]
    public void DelayedEffectWaitsTheTimeItIsGiven()
    {
        Play.Menu();
        Engine.Run(1.1f);
        // Effect 1 is asked to start after 2 s: it must still be silent 1 s later and playing
        // after 2 s.
        Sound.Instance.PlaySoundFXLoopDelay(1, 2);
        Engine.Run(1);
        Assert.False(Play.Playing("SoundFXMulty1(Clone)"));
        Engine.Run(1);
        Assert.True(Play.Playing("SoundFXMulty1(Clone)"));
    }
}
