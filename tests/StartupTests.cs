/*
 * Covers start-up and the main menu: the Main_02_YH loading screen with its tip, bar and delayed
 * AR camera; the quit keys; the menu buttons; each card's found and lost flags; the recording
 * buttons; and the Vuforia component factory. Scenes builds the objects and Player advances time,
 * so every check is made after a set number of seconds or frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Xunit;

public class StartupTests : GameTest
{
    /// <summary>
    /// The loading tip's text must be exactly one of these four strings.
    /// </summary>
    static readonly string[] Tips = {
        "小提示：可以同时进行两张卡牌的技能展示",
        "小提示：卡牌战斗只限定两个英雄，否则无法正常战斗",
        "小提示：卡牌战斗期间不可以更换其他卡牌，否则无法正常战斗",
        "小提示：卡牌展示时，可以触摸屏幕进行360°水平旋转",
    };

    [Fact]
    public void LoadingShowsATipFillsTheBarThenMakesTheCameraAndShowsTheUI()
    {
        Scene scene = Scenes.Open("Main_02_YH", false);
        UnityEngine.UI.Image bar = scene.loading.GetComponent<UnityEngine.UI.Image>();
        // Two seconds in, the bar must be about half full (0.45 to 0.55). The canvas and start
        // button are still hidden, and no ARCamera exists yet.
        Player.Run(2f);
        Assert.Contains(scene.tip.GetComponent<UnityEngine.UI.Text>().text, Tips);
        Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        Assert.False(scene.canvas.activeSelf);
        Assert.False(scene.start.activeSelf);
        Assert.Null(GameObject.Find("ARCamera"));

        // By 4.1 seconds the bar is full, the ARCamera exists, the canvas is up with start and
        // cancel, and focus is continuous auto.
        Player.Run(2.1f);
        Assert.Equal(1f, bar.fillAmount);
        Assert.NotNull(GameObject.Find("ARCamera"));
        Assert.True(scene.canvas.activeSelf);
        Assert.False(scene.background.activeSelf);
        Assert.True(scene.start.activeSelf && scene.cancel.activeSelf);
        Assert.True(ShareRecTest.isKaiGuan);
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
    }

    [Fact]
    public void LoadingWithoutThePrefabKeepsLoadingAndTriesAgain()
    {
        string root = Resources.root;
        // Pointing Resources at the temp folder makes the prefab load fail. The finally block puts
        // the root back even if an assert throws.
        Resources.root = System.IO.Path.GetTempPath();
        try
        {
            Scene scene = Scenes.Open("Main_02_YH", false);
            Player.Run(6f);
            Assert.Null(GameObject.Find("ARCamera"));
            Assert.False(scene.canvas.activeSelf);
            Assert.True(scene.background.activeSelf);
            // Once the root is restored, 4.1 more seconds are enough for the retry to make the
            // ARCamera.
            Resources.root = root;
            Player.Run(4.1f);
            Assert.NotNull(GameObject.Find("ARCamera"));
        }
        finally
        {
            Resources.root = root;
        }
    }

    [Theory]
    [InlineData(KeyCode.Escape)]
    [InlineData(KeyCode.Home)]
    [InlineData(KeyCode.Menu)]
    public void QuitKeysQuitFromLoadingAndMenu(KeyCode key)
    {
        Scenes.Open("Main_02_YH", false);
        Input.PressKey(key);
        Player.Frame();
        Assert.True(Application.hasQuit);
        Application.hasQuit = false;
        // Player.Clear drops the loading scene so the menu alone handles the key.
        Player.Clear();
        Scenes.Make<OnTime_YH>("Menu");
        Input.PressKey(key);
        Player.Frame();
        Assert.True(Application.hasQuit);
        Application.hasQuit = false;
        // The key press lasts one frame. A frame without a new press must not quit again.
        Player.Frame();
        Assert.False(Application.hasQuit);
    }

    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndModes()
    {
        OnTime_YH menu = Scenes.Make<OnTime_YH>("Menu");
        // The HP object's slider starts at 0.3 and isSiWang is set, so the menu buttons' resets
        // can be seen.
        GameObject hp = new GameObject("HP");
        UISlider bar = hp.AddComponent<UISlider>();
        hp.AddComponent<PK_HP_YH>().Gname = hp;
        Player.Frame();
        bar.value = 0.3f;
        PK_HP_YH.isSiWang = true;

        menu.Button_Time();
        Assert.Equal("Text_YH_GT", Application.loadedLevelName);
        Assert.True(OnTime_YH.isZD_ZS);
        Assert.False(PK_HP_YH.isSiWang);

        menu.Button_ZhanSi();
        Assert.Equal("Text_YH_ZS", Application.loadedLevelName);
        Assert.False(OnTime_YH.isZD_ZS);
        // The bar's reset to 1 only shows after a frame has run.
        Player.Frame();
        Assert.Equal(1f, bar.value);

        ShareRecTest.isKaiGuan = true;
        menu.OnButtonKaishi_01();
        Assert.Equal("Main_02_YH", Application.loadedLevelName);
        Assert.False(ShareRecTest.isKaiGuan);

        menu.Button_Que();
        Assert.True(Application.hasQuit);
    }

    /// <summary>
    /// One getter per card's found flag. ChuanSong maps to ChuXian.isMove.
    /// </summary>
    static readonly Dictionary<string, Func<bool>> Flags = new Dictionary<string, Func<bool>> {
        { "fan", () => New_FanFight.isJianS }, { "hai", () => New_HaiFight.isHaiS }, { "ke", () => New_KeF.isKeS },
        { "qing", () => New_QingFight.isQingS }, { "quan", () => New_QuanFight.isQuanS }, { "xiang", () => New_XiangF.isXiangS },
        { "yan", () => New_YanFight.isYanS }, { "wu", () => New_YingWuF.isYingWuS }, { "ChuanSong", () => ChuXian.isMove },
    };

    [Theory]
    [InlineData("fan")]
    [InlineData("hai")]
    [InlineData("ke")]
    [InlineData("qing")]
    [InlineData("quan")]
    [InlineData("xiang")]
    [InlineData("yan")]
    [InlineData("wu")]
    public void AFoundCardShowsItsModelAndRaisesOnlyItsHerosFlag(string card)
    {
        Hero hero = Scenes.Card(card, false);
        // The other card is ke when the tested card is fan, and fan otherwise, so the two never
        // match.
        Hero other = Scenes.Card(card == "fan" ? "ke" : "fan", false);
        Player.Frame();
        hero.Show();
        Assert.True(hero.model.GetComponent<Renderer>().enabled && hero.model.GetComponent<Collider>().enabled);
        Assert.False(other.model.GetComponent<Collider>().enabled);
        foreach (var flag in Flags)
            Assert.Equal(flag.Key == card, flag.Value());

        // Every flag must be false after this, even though other was shown before hero was hidden.
        other.Show();
        hero.Hide();
        Assert.False(hero.model.GetComponent<Renderer>().enabled || hero.model.GetComponent<Collider>().enabled);
        Assert.True(other.model.GetComponent<Collider>().enabled);
        foreach (var flag in Flags)
            Assert.False(flag.Value());
    }

    [Fact]
    public void TheChuanSongCardShowsChuXiansObjectAndAnUnknownCardRaisesNothing()
    {
        ChuXian chuXian = Scenes.Make<ChuXian>("ChuXian");
        chuXian.obj = new GameObject("obj");
        Hero portal = Scenes.Card("ChuanSong", false);
        Hero unknown = Scenes.Card("nobody", false);
        Player.Frame();
        Assert.False(chuXian.obj.activeSelf);

        // A card outside the table must raise none of the flags.
        unknown.Show();
        Player.Frame();
        foreach (var flag in Flags)
            Assert.False(flag.Value());
        portal.Show();
        Player.Frame();
        Assert.True(chuXian.obj.activeSelf);
        portal.Hide();
        Player.Frame();
        Assert.False(chuXian.obj.activeSelf);
    }

    [Fact]
    public void RecordingStartsWithNetworkPausesOpensTheProfileOnceAndItsPanelExitResetsTheIcons()
    {
        Scene scene = new Scene();
        Scenes.Recording(scene);
        GameObject glowing = GameObject.Find("Buttonlupingzhong"), icon = GameObject.Find("Buttonluping"), notice = GameObject.Find("NoConnection");
        ShareRecTest.isKaiGuan = true;
        Player.Frame();
        Assert.True(icon.activeSelf);
        Assert.False(glowing.activeSelf || notice.activeSelf);

        // With no network, the record button shows the notice by 2.5 seconds, starts no recording,
        // and hides the notice a second later.
        Application.internetReachability = NetworkReachability.NotReachable;
        scene.record.OnButtonLuping();
        Player.Run(2.5f);
        Assert.True(notice.activeSelf);
        Assert.False(ShareREC.Recorder.isRecording);
        Player.Run(1f);
        Assert.False(notice.activeSelf);

        // Carrier data counts as reachable: recording starts and the glowing icon replaces the
        // plain one.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        scene.record.OnButtonLuping();
        Player.Frame();
        Assert.True(ShareREC.Recorder.isRecording);
        Assert.True(glowing.activeSelf);
        Assert.False(icon.activeSelf);

        scene.record.OnButtonZhanTing();
        Player.Frame();
        Assert.False(ShareREC.Recorder.isRecording);
        Assert.True(icon.activeSelf);

        // One press of the profile button must open the profile exactly once.
        scene.record.OnButtonPro();
        Player.Run(1f);
        Assert.Equal(1, ShareREC.Recorder.profileOpened);

        scene.record.OnButtonLuping();
        // The panel's recording button shows lupingKaiShi. Its exit must then hide it, stop
        // recording and bring the plain icon back.
        scene.panel.OnBottonLuPin();
        Player.Frame();
        Assert.True(scene.panel.lupingKaiShi.activeSelf);
        scene.panel.OnBottonQua();
        Player.Frame();
        Assert.False(scene.panel.lupingKaiShi.activeSelf || glowing.activeSelf || ShareREC.Recorder.isRecording);
        Assert.True(icon.activeSelf);
    }

    [Fact]
    public void VuforiasComponentFactoryIsSetOnAwake()
    {
        // Clearing the factory first shows that the ARCamera object's Awake sets it.
        BehaviourComponentFactory.Instance = null;
        Scenes.Make<ComponentFactoryStarterBehaviour>("ARCamera");
        Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
    }
}
