// Plays one session of the game on the stand-ins, doing the host's part: loading, showcase, battle
// and back to the main menu. Usage: dotnet run --project example -- [card card]
using System;
using System.Linq;
using UnityEngine;
using Vuforia;

public static class Program
{
    public static int Main(string[] args)
    {
        // With no arguments the session plays fan against ke; any arguments given are used as they
        // stand.
        string[] cards = args.Length == 0 ? new[] { "fan", "ke" } : args;
        // Exactly two names are needed, each found in Scenes.Cards; the same card twice passes, so
        // "fan fan" builds two heroes from one card.
        if (cards.Length != 2 || cards.Any(c => !Scenes.Cards.Contains(c)))
        {
            Console.WriteLine("give two cards of: " + string.Join(", ", Scenes.Cards));
            // Exit code 2 marks bad arguments; a finished session returns 0.
            return 2;
        }
        Console.OutputEncoding = System.Text.Encoding.UTF8;

        Console.WriteLine("1. loading");
        Scene scene = Scenes.Open("Main_02_YH", false, cards);
        // Plays 270 frames of 1/60 s before the loading screen's tip, bar and buttons are read.
        Player.Run(4.5f);
        Console.WriteLine("   tip: " + scene.tip.GetComponent<UnityEngine.UI.Text>().text);
        Console.WriteLine("   bar: " + scene.loading.GetComponent<UnityEngine.UI.Image>().fillAmount.ToString("0.00"));
        Console.WriteLine("   camera: " + (GameObject.Find("ARCamera") ? "ARCamera made" : "none") + ", focus " + CameraDevice.Instance.focusMode);
        Console.WriteLine("   main UI shown: " + scene.canvas.activeSelf + ", start shown: " + scene.start.activeSelf + ", cancel shown: " + scene.cancel.activeSelf);

        Console.WriteLine("2. showcase");
        scene.menu.Button_ZhanSi();
        // Scenes.Open rebuilds whatever level name the menu button left in
        // Application.loadedLevelName, since no level loads on its own in this host; each later
        // scene change follows the same pattern.
        scene = Scenes.Open(Application.loadedLevelName, false, cards);
        Console.WriteLine("   loaded " + Application.loadedLevelName);
        // The showcase level holds a single hero, built from the first card.
        Hero hero = scene.heroes[0];
        // This frame runs Awake and Start for the new scene's scripts before the card is reported
        // as tracked.
        Player.Frame();
        hero.Show();
        Player.Run(0.2f);
        Console.WriteLine("   card " + hero.card + " found: model shown " + hero.model.GetComponent<Renderer>().enabled + ", sound playing " + hero.model.GetComponent<AudioSource>().isPlaying);
        // Acts for the physics engine: the model's collider is handed to every component on the
        // camera object as OnTriggerEnter.
        scene.camera.SendMessage("OnTriggerEnter", hero.model.GetComponent<Collider>());
        Player.Frame();
        GameObject scroll = scene.scrolls.FirstOrDefault(s => s.activeSelf);
        Console.WriteLine("   name scroll: " + (scroll ? scroll.name : "none"));
        scene.skills.OnButtonSkill01();
        GameObject effect = hero.Effect(1);
        // on and off stay -1 if the effect is never seen active, or never seen going off after it
        // came on; t adds each frame's Time.deltaTime, so 6 s is about 360 frames.
        float t = 0, on = -1, off = -1;
        for (; t < 6f; t += Time.deltaTime)
        {
            Player.Frame();
            if (effect.activeSelf && on < 0)
                on = t;
            if (!effect.activeSelf && on >= 0 && off < 0)
                off = t;
        }
        Console.WriteLine("   skill 1: " + effect.name + " on at " + on.ToString("0.00") + " s, off at " + off.ToString("0.00") + " s");
        float before = hero.model.transform.eulerAngles.y;
        // The left button is held with a Mouse X value of 2 for one second (60 frames), then
        // released for 3 s before the angle is read again.
        Input.mouseButton = true;
        Input.mouseX = 2f;
        Player.Run(1f);
        Input.mouseButton = false;
        Input.mouseX = 0f;
        Player.Run(3f);
        // Angles are summed here without wrapping, so this difference can exceed 360.
        Console.WriteLine("   mouse drag: model turned " + (hero.model.transform.eulerAngles.y - before).ToString("0") + " degrees");

        Console.WriteLine("3. battle");
        scene.menu.Button_Time();
        scene = Scenes.Open(Application.loadedLevelName, false, cards);
        Console.WriteLine("   loaded " + Application.loadedLevelName + ", loading...");
        Player.Run(4.5f);
        foreach (Hero h in scene.heroes)
            h.Show();
        Player.Run(0.5f);
        scene.startButtons.OnButtonKaiShi();
        Console.WriteLine("   start pressed: " + string.Join(" and ", cards) + "; each change of the bars is a landed hit");
        string bars = "";
        // The loop ends after 300 s of frame time, or as soon as PK_HP_YH.isSiWang is set; a line
        // prints only when some bar, rounded to two places, differs from the previous frame.
        for (t = 0; t < 300f && !PK_HP_YH.isSiWang; t += Time.deltaTime)
        {
            Player.Frame();
            string now = string.Join(", ", scene.heroes.Select(h => h.card + " " + h.bar.value.ToString("0.00")));
            if (now != bars)
                Console.WriteLine("   " + t.ToString("0.0").PadLeft(5) + " s  bars: " + now);
            bars = now;
        }
        Player.Run(1f);
        // UISlider clamps values to 0..1, so a fallen hero is one whose bar reached exactly 0; if
        // several did, the first in card order is reported.
        Hero fallen = scene.heroes.FirstOrDefault(h => h.bar.value <= 0);
        Console.WriteLine("   " + (fallen != null ? fallen.card + " fell, dead animation " + fallen.model.GetComponent<Animator>().GetBool("dead") : "nobody fell"));

        Console.WriteLine("4. back to the main menu");
        scene.back.OnButtonJumpMain02();
        scene = Scenes.Open(Application.loadedLevelName, false, cards);
        Player.Run(4.5f);
        // Statics outlive level loads here, so isFight still holds whatever the battle left unless
        // a script in the new scene changes it.
        Console.WriteLine("   loaded " + Application.loadedLevelName + ", fight on: " + Fight_Start.isFight);
        return 0;
    }
}
