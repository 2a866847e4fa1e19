/*
 * Drives whole fights in the battle scene. Each test presses the main menu's battle button, opens
 * the scene it chose with one or two cards, shows every hero's card and presses start, then
 * advances frames and checks bars, flags, animator bools and effect objects. Fight builds on
 * Cards, and Back returns to the menu so a second fight can be checked against what the first left
 * behind. GameTest resets all static flags and fixes the random seed at 1, so which hero falls is
 * the same on every run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    // The battle scene as the main menu's battle button opens it: loaded, cards found, start pressed.
    static Scene Fight(bool older, params string[] cards)
    {
        Scene scene = Cards(older, cards);
        // Pressing start is the only step Fight adds to Cards. Tests that must look at the scene
        // before the fight call Cards directly.
        scene.startButtons.OnButtonKaiShi();
        return scene;
    }

    static Scene Cards(bool older, params string[] cards)
    {
        // The battle button sets Application.loadedLevelName, so the scene opened next is the one
        // that button chose, not a fixed name.
        Scenes.Make<OnTime_YH>("Menu").Button_Time();
        Scene scene = Scenes.Open(Application.loadedLevelName, older, cards);
        // The 4.5 seconds let the scene's start-up run before any card is found. The half second
        // after showing gives the found handlers frames to act.
        Player.Run(4.5f);
        foreach (Hero hero in scene.heroes)
            hero.Show();
        Player.Run(0.5f);
        return scene;
    }

    // Back to the main menu, as the back button loads it.
    static Scene Back(Scene scene)
    {
        // The back button picks the next level. That level is opened without the older flag and
        // without cards.
        scene.back.OnButtonJumpMain02();
        scene = Scenes.Open(Application.loadedLevelName, false);
        Player.Run(4.5f);
        return scene;
    }

    /// <summary>
    /// One getter per isPaiMing flag, in the same order as RankingOrder. If fan falls, only index 3
    /// (isPaiMing4) may be true and the other seven must be false.
    /// </summary>
    static readonly Func<bool>[] Rankings = {
        () => PK_HP_YH.isPaiMing1, () => PK_HP_YH.isPaiMing2, () => PK_HP_YH.isPaiMing3, () => PK_HP_YH.isPaiMing4,
        () => PK_HP_YH.isPaiMing5, () => PK_HP_YH.isPaiMing6, () => PK_HP_YH.isPaiMing7, () => PK_HP_YH.isPaiMing8,
    };
    static readonly string[] RankingOrder = { "yan", "hai", "quan", "fan", "qing", "wu", "ke", "xiang" };

    [Theory]
    [InlineData("fan", "ke")]
    [InlineData("hai", "wu")]
    [InlineData("yan", "quan")]
    [InlineData("qing", "xiang")]
    [InlineData("yan", "qing")]
    public void AFightEndsAtTheFirstEmptyBar(string first, string second)
    {
        Scene scene = Fight(false, first, second);
        // A tenth of a second after start, the fight has begun: start is hidden and cancel is
        // shown.
        Player.Run(0.1f);
        Assert.True(Fight_Start.isFight);
        Assert.False(scene.start.activeSelf);
        Assert.True(scene.cancel.activeSelf);

        // The fight gets up to 120 seconds of frames to set isSiWang. The 5 seconds after check
        // that the end holds.
        Assert.True(RunUntil(() => PK_HP_YH.isSiWang, 120f));
        Player.Run(5f);
        // Single throws unless exactly one bar is at zero, so a fight where both bars empty fails
        // here.
        Hero fallen = scene.heroes.Single(h => h.bar.value == 0);
        Hero standing = scene.heroes.Single(h => h != fallen);
        Assert.True(standing.bar.value > 0);
        Assert.True(PK_HP_YH.isSiWang);
        Assert.False(Fight_Start.isFight);
        for (int i = 0; i < Rankings.Length; i++)
            Assert.Equal(RankingOrder[i] == fallen.card, Rankings[i]());
        Assert.True(fallen.model.GetComponent<Animator>().GetBool("dead"));
        Assert.False(standing.model.GetComponent<Animator>().GetBool("dead"));
        Assert.False(fallen.Effect(1).activeSelf || fallen.Effect(2).activeSelf, fallen.card);
    }

    [Fact]
    public void OneHeroAloneNeverFights()
    {
        Scene scene = Fight(false, "fan");
        Hero hero = scene.heroes[0];
        // RunUntil returning false means neither effect came on in 20 seconds, which is the pass
        // for a lone hero.
        Assert.False(RunUntil(() => hero.Effect(1).activeSelf || hero.Effect(2).activeSelf, 20f));
        // Counter is 1 with one card, against 2 with two cards in the older-controller test.
        Assert.Equal(1, Text.Counter);
        Assert.False(Text.isSkill);
        Assert.Equal(1f, hero.bar.value);
        Assert.True(scene.start.activeSelf);
    }

    [Theory]
    [InlineData("fan", "ke")]
    [InlineData("qing", "quan")]
    [InlineData("xiang", "wu")]
    public void OlderControllersPlayTheirSkillsOnTextsRollsAndEndThemInAFightAfterBack(string first, string second)
    {
        Scene scene = Fight(true, first, second);
        foreach (Hero hero in scene.heroes)
            Assert.True(RunUntil(() => hero.Effect(1).activeSelf || hero.Effect(2).activeSelf, 20f), hero.card);
        Assert.True(Text.isSkill);
        Assert.Equal(2, Text.Counter);
        // Back clears the first fight's state. The second fight then checks that each effect also
        // switches off again.
        Back(scene);

        scene = Fight(true, first, second);
        foreach (Hero hero in scene.heroes)
        {
            Assert.True(RunUntil(() => hero.Effect(1).activeSelf || hero.Effect(2).activeSelf, 20f), hero.card);
            // Each effect must come on within 20 seconds and then be fully off within the next 10.
            Assert.True(RunUntil(() => !hero.Effect(1).activeSelf && !hero.Effect(2).activeSelf, 10f), hero.card);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CancelAndBackResetTheFightAndLoadTheMainMenu(bool cancel)
    {
        Scene scene = Fight(false, "fan", "ke");
        // Ten seconds in, the fight and skill flags must both be set, so the reset checked below
        // has something to undo.
        Player.Run(10f);
        Assert.True(Text.isSkill && Fight_Start.isFight);
        if (cancel)
            scene.startButtons.OnButtonQua();
        else
            scene.back.OnButtonJumpMain02();
        // No frame runs after the button, so the level change and every reset must happen inside
        // the button call itself.
        Assert.Equal("Main_02_YH", Application.loadedLevelName);
        Assert.False(Fight_Start.isFight || Text.isSkill || PK_HP_YH.isSiWang || ShareRecTest.isKaiGuan);
        Assert.False(PK_HP_YH.is04);
        Assert.Equal(0, Text.Counter);
        // Unlike the other flags, isTimePK must be true after the reset.
        Assert.True(PK_HP_YH.isTimePK);
    }

    [Fact]
    public void AFightAfterBackStartsFreshAndItsHeroesSoundAgainInTheShowcase()
    {
        Scene scene = Fight(false, "hai", "fan");
        // With seed 1, hai against fan ends with fan, the second hero, at zero.
        Assert.True(RunUntil(() => PK_HP_YH.isSiWang, 120f));
        Assert.Equal(0f, scene.heroes[1].bar.value);
        Back(scene);

        // Cards is used without pressing start. After 5 seconds no fight may have begun, and both
        // bars must be full again.
        scene = Cards(false, "fan", "xiang");
        Player.Run(5f);
        Assert.False(Fight_Start.isFight);
        Assert.True(scene.start.activeSelf);
        Assert.All(scene.heroes, h => Assert.Equal(1f, h.bar.value));
        scene.startButtons.OnButtonKaiShi();
        Assert.True(RunUntil(() => PK_HP_YH.isSiWang, 120f));
        Player.Run(1f);
        Assert.Equal(0f, scene.heroes[1].bar.value);
        Assert.True(scene.heroes[1].model.GetComponent<Animator>().GetBool("dead"));
        Assert.False(scene.heroes[0].model.GetComponent<Animator>().GetBool("dead"));

        // Back returns the menu scene. Its showcase button then picks the next level, which is
        // opened with fan alone.
        Back(scene).menu.Button_ZhanSi();
        scene = Scenes.Open(Application.loadedLevelName, false, "fan");
        Player.Frame();
        scene.heroes[0].Show();
        Player.Frame();
        // The hero that fell in battle must still play its sound when its card is found in the
        // showcase.
        Assert.True(scene.heroes[0].model.GetComponent<AudioSource>().isPlaying);
    }
}
