/*
 * Checks the showcase scene opened from the main menu's showcase button. It covers the name scroll
 * a model brings up on entering the camera's trigger, the cooldown the two skill buttons share,
 * when a hero's sound plays, and how dragging spins a model. Showcase opens the scene with one
 * card. Enter shows a hero and hands the camera its collider, then runs one frame so the scene can
 * react.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowcaseTests : GameTest
{
    // The showcase scene as the main menu's showcase button opens it, with one card on the table.
    static Scene Showcase(string card, bool older)
    {
        Scenes.Make<OnTime_YH>("Menu").Button_ZhanSi();
        Scene scene = Scenes.Open(Application.loadedLevelName, older, card);
        Player.Frame();
        return scene;
    }

    static void Enter(Scene scene, Hero hero)
    {
        hero.Show();
        // SendMessage calls the camera's OnTriggerEnter with the model's collider, as a physics
        // trigger would.
        scene.camera.SendMessage("OnTriggerEnter", hero.model.GetComponent<Collider>());
        Player.Frame();
    }

    /// <summary>
    /// The expected scroll index for each card. -1 for wu means that no scroll may be active.
    /// </summary>
    [Theory]
    [InlineData("yan", 0)]
    [InlineData("hai", 1)]
    [InlineData("quan", 2)]
    [InlineData("fan", 3)]
    [InlineData("qing", 4)]
    [InlineData("xiang", 5)]
    [InlineData("ke", 6)]
    [InlineData("wu", -1)]
    public void AModelEnteringTheCameraShowsItsNameScrollUntilItsCardIsLost(string card, int scroll)
    {
        Scene scene = Showcase("fan", false);
        Hero hero = Scenes.Card(card, false);
        Player.Frame();
        // Fan's model enters first and the tested card's second. Only the last card's scroll may
        // stay on, so with wu even fan's scroll must be off.
        Enter(scene, scene.heroes[0]);
        Enter(scene, hero);
        for (int i = 0; i < scene.scrolls.Length; i++)
            Assert.Equal(i == scroll, scene.scrolls[i].activeSelf);

        // Losing the last card must switch every scroll off and clear both XuanZhuan tags.
        hero.Hide();
        Player.Frame();
        Assert.All(scene.scrolls, s => Assert.False(s.activeSelf));
        Assert.False(XuanZhuan.isTag03 || XuanZhuan.isTag08);
    }

    /// <summary>
    /// Older controllers are run for six cards; hai and yan are checked only with the newer ones.
    /// </summary>
    [Theory]
    [InlineData("fan", false)]
    [InlineData("hai", false)]
    [InlineData("ke", false)]
    [InlineData("qing", false)]
    [InlineData("quan", false)]
    [InlineData("xiang", false)]
    [InlineData("yan", false)]
    [InlineData("wu", false)]
    [InlineData("fan", true)]
    [InlineData("ke", true)]
    [InlineData("qing", true)]
    [InlineData("quan", true)]
    [InlineData("xiang", true)]
    [InlineData("wu", true)]
    public void OnePressOfASkillPlaysItsEffectOnceAndTheCooldownLocksBothButtons(string card, bool older)
    {
        Scene scene = Showcase(card, older);
        Hero hero = scene.heroes[0];
        Enter(scene, hero);
        // Seven seconds pass before the first press, so the scene is idle when the skill button is
        // pressed.
        Player.Run(7f);
        foreach (int skill in new[] { 1, 2 })
        {
            if (skill == 1)
                scene.skills.OnButtonSkill01();
            else
                scene.skills.OnButtonSkill02();
            // Half a second after one skill starts, the other button is pressed. Its flag must
            // stay false, since the cooldown locks both buttons.
            Player.Run(0.5f);
            if (skill == 1)
                scene.skills.OnButtonSkill02();
            else
                scene.skills.OnButtonSkill01();
            Assert.False(skill == 1 ? Skill_ZS_YH.isSkill02 : Skill_ZS_YH.isSkill01);

            GameObject effect = hero.Effect(skill);
            int plays = 0;
            bool shown = false;
            // plays counts each off-to-on change across 480 frames. An effect that comes on twice
            // gives 2 and fails.
            for (int frame = 0; frame < 8 * 60; frame++)
            {
                Player.Frame();
                if (effect.activeSelf && !shown)
                    plays++;
                shown = effect.activeSelf;
            }
            Assert.Equal(1, plays);
            Assert.False(effect.activeSelf);
            // Both fill amounts must be back at zero, so the cooldown has fully ended before the
            // next skill is tried.
            Assert.Equal(0f, scene.skills.fill01.fillAmount + scene.skills.fill02.fillAmount);
            Assert.False(Skill_ZS_YH.isSkill01 || Skill_ZS_YH.isSkill02);
        }
    }

    [Theory]
    [InlineData("qing")]
    [InlineData("yan")]
    public void TheHerosSoundPlaysWhenItsCardIsFoundAndFoundAgain(string card)
    {
        Scene scene = Showcase(card, false);
        AudioSource sound = scene.heroes[0].model.GetComponent<AudioSource>();
        // The sound must stay silent for a second while the card is still unseen.
        Player.Run(1f);
        Assert.False(sound.isPlaying);
        scene.heroes[0].Show();
        Player.Frame();
        Assert.True(sound.isPlaying);

        Player.Run(1f);
        typeof(AudioSource).GetProperty("isPlaying").SetValue(sound, false); // the sound has ended
        // With isPlaying forced false first, a true result at the end can only come from the card
        // being found a second time.
        scene.heroes[0].Hide();
        Player.Frame();
        scene.heroes[0].Show();
        Player.Frame();
        Assert.True(sound.isPlaying);
    }

    /// <summary>
    /// Battle is checked with the mouse only. Showcase is checked with both the mouse and touch.
    /// </summary>
    [Theory]
    [InlineData(false, false)]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void ADragSpinsTheModelInShowcaseAndNotInBattle(bool battle, bool touch)
    {
        Scene scene = Showcase("hai", false);
        Hero hero = scene.heroes[0];
        scene.camera.GetComponent<XuanZhuan>().controlType = touch ? ControlType.touchControl : ControlType.OrignalControl;
        // isZD_ZS true is the battle mode that the menu's battle button sets.
        OnTime_YH.isZD_ZS = battle;
        Enter(scene, hero);
        Input.mouseButton = !touch;
        // Mouse X and the touch delta are both 2, so either control type gets the same drag.
        Input.mouseX = 2f;
        Input.touches = touch ? new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(2f, 0) } } : new Touch[0];
        Player.Run(1f);
        Input.mouseButton = false;
        Input.touches = new Touch[0];
        float released = hero.model.transform.eulerAngles.y;
        Player.Run(1f);
        float eased = hero.model.transform.eulerAngles.y;
        Player.Run(10f);
        float stopped = hero.model.transform.eulerAngles.y;
        Player.Run(1f);

        // The spin may only turn about y. After release, y must fall below -10 and keep falling at
        // each sample, then hold still for the final second. In battle, y must stay at 0.
        Assert.Equal(0f, hero.model.transform.eulerAngles.x + hero.model.transform.eulerAngles.z);
        Assert.Equal(stopped, hero.model.transform.eulerAngles.y);
        if (battle)
            Assert.Equal(0f, stopped);
        else
            Assert.True(released < -10f && eased < released && stopped < eased);
    }
}
