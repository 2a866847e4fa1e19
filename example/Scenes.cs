// The host's part of the scene files: builds the objects each scene holds and wires their public
// fields, as the editor's scenes would. The example and the tests build their scenes here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Vuforia;

public class Hero
{
    public string card;
    public GameObject target;
    public GameObject model;
    public UISlider bar;

    public void Show() { target.GetComponent<TrackableBehaviour>().SetStatus(TrackableBehaviour.Status.TRACKED); }
    public void Hide() { target.GetComponent<TrackableBehaviour>().SetStatus(TrackableBehaviour.Status.NOT_FOUND); }

    // The skill's effect: the model's child wired to the controller's field ending in 01 or 02.
    public GameObject Effect(int skill)
    {
        return model.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).First(o => o != model && o.name.EndsWith("0" + skill));
    }
}

public class Scene
{
    public OnTime_YH menu;
    public GameObject canvas, background, tip, loading, start, cancel, camera;
    public ZD_ButtonKaiShi startButtons;
    public BackMain back;
    public Skill_ZS_YH skills;
    public GameObject[] scrolls;
    public qidongluping record;
    public shipin panel;
    public List<Hero> heroes = new List<Hero>();
}

public static class Scenes
{
    public static readonly string[] Cards = { "fan", "hai", "ke", "qing", "quan", "xiang", "yan", "wu" };
    static readonly string[] Models = { "Jian_01", "hai", "ke", "qing", "ef_quan", "ef_xiang", "Eff_yan", "yingwu" };
    static readonly string[] Tags = { "JIAN", "HAI", "Ke", "Qing", "NV02", "Xiang", "NV", "YINGWU" };
    static readonly System.Type[] Controllers = { typeof(New_FanFight), typeof(New_HaiFight), typeof(New_KeF), typeof(New_QingFight),
        typeof(New_QuanFight), typeof(New_XiangF), typeof(New_YanFight), typeof(New_YingWuF) };
    static readonly System.Type[] OlderControllers = { typeof(Jian_Control_YH), null, typeof(Ke_Control_YH), typeof(Qing_Control_YH),
        typeof(Quan_Control_YH), typeof(Xiang_Control_YH), null, typeof(YingWU_Contral_YH) };

    // A level load: the scene is cleared and the named level is built with the cards on the table,
    // their heroes driven by the New_* controllers or by the older ones.
    public static Scene Open(string level, bool older, params string[] cards)
    {
        Player.Clear();
        Scene scene = new Scene();
        if (level == "Text_YH_ZS")
        {
            scene.menu = Make<OnTime_YH>("Menu");
            Showcase(scene);
            scene.heroes.Add(Card(cards[0], older));
            return scene;
        }
        Loading(scene);
        if (level == "Main_02_YH")
        {
            scene.menu = Make<OnTime_YH>("Menu");
        }
        else if (level == "Text_YH_GT")
        {
            foreach (string card in cards)
                scene.heroes.Add(Card(card, older));
            Battle(scene);
        }
        return scene;
    }

    public static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = parent.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)
            .FirstOrDefault(o => o.name == name && o.transform.parent == parent.transform);
        if (child != null)
            return child;
        child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // The loading screen, the start and cancel buttons it shows, and the recording switch.
    static void Loading(Scene scene)
    {
        LoadScene load = Make<LoadScene>("LoadScene");
        load.UICanvas = scene.canvas = new GameObject("UICanvas");
        load.textureBG = scene.background = new GameObject("textureBG");
        load.loading = scene.loading = Child(scene.background, "loading");
        scene.loading.AddComponent<UnityEngine.UI.Image>();
        load.tishi = scene.tip = Child(scene.background, "tishi");
        scene.tip.AddComponent<UnityEngine.UI.Text>();
        scene.startButtons = Make<ZD_ButtonKaiShi>("ZD_ButtonKaiShi");
        scene.startButtons.Obj = scene.start = Child(scene.canvas, "KaiShi");
        scene.startButtons.ObjQua = scene.cancel = Child(scene.canvas, "Qua");
        Make<ShareRecTest>("ShareRecTest");
    }

    // The recording buttons and the recording panel of the AR scene.
    public static void Recording(Scene scene)
    {
        new GameObject("Buttonlupingzhong");
        new GameObject("Buttonluping");
        new GameObject("NoConnection");
        scene.record = Make<qidongluping>("qidongluping");
        scene.panel = Make<shipin>("shipin");
        scene.panel.lupingKaiShi = Child(scene.panel.gameObject, "lupingKaiShi");
        Make<ShareRecTest>("ShareRecTest");
    }

    static void Showcase(Scene scene)
    {
        scene.camera = new GameObject("Camera");
        scene.camera.AddComponent<Collider>();
        scene.camera.AddComponent<XuanZhuan>();
        Button_Huazhou names = Make<Button_Huazhou>("Button_Huazhou");
        names.Buttom_Name = scene.scrolls = new[] { "yan", "hai", "quan", "fan", "qing", "xiang", "ke" }
            .Select(n => Child(names.gameObject, "Name_" + n)).ToArray();
        scene.skills = Make<Skill_ZS_YH>("Skill_ZS_YH");
        scene.skills.fill01 = Child(scene.skills.gameObject, "fill01").AddComponent<UnityEngine.UI.Image>();
        scene.skills.fill02 = Child(scene.skills.gameObject, "fill02").AddComponent<UnityEngine.UI.Image>();
        Make<RotateHai_WJ>("RotateHai_WJ");
    }

    // The fight's director, its start and back buttons, and a health bar for each hero.
    static void Battle(Scene scene)
    {
        foreach (Hero hero in scene.heroes)
        {
            GameObject bar = new GameObject("HP_" + hero.card);
            hero.bar = bar.AddComponent<UISlider>();
            bar.AddComponent<PK_HP_YH>().Gname = hero.model;
        }
        Make<Text>("Text");
        Make<Fight_Start>("Fight_Start");
        scene.back = Make<BackMain>("BackMain");
    }

    // A card's image target, with its hero's model unseen until the camera finds the card.
    public static Hero Card(string card, bool older)
    {
        int i = System.Array.IndexOf(Cards, card);
        Hero hero = new Hero { card = card, target = new GameObject("ImageTarget_" + card) };
        hero.target.AddComponent<ImageTargetBehaviour>().TrackableName = card;
        hero.target.AddComponent<DefaultTrackableEventHandler>();
        if (i < 0)
            return hero;
        hero.model = Child(hero.target, Models[i]);
        hero.model.tag = Tags[i];
        hero.model.AddComponent<Animator>();
        hero.model.AddComponent<Collider>().enabled = false;
        hero.model.AddComponent<Renderer>().enabled = false;
        hero.model.AddComponent<AudioSource>();
        if (card == "hai")
            Wire(hero.model.AddComponent<Ontrigger>());
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(older ? OlderControllers[i] : Controllers[i]);
        Wire((MonoBehaviour)add.Invoke(hero.model, null));
        return hero;
    }

    // Each GameObject field gets a child of the model by the field's name; the sound is the model's.
    static void Wire(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject))
            {
                GameObject child = Child(script.gameObject, field.Name);
                if ((field.Name == "obj" || field.Name == "ef_idle") && !child.GetComponent<Animation>())
                    child.AddComponent<Animation>();
                field.SetValue(script, child);
            }
            else if (field.FieldType == typeof(AudioSource))
                field.SetValue(script, script.GetComponent<AudioSource>());
        }
    }
}
