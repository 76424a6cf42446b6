// The scenes, built in code in place of the engine's scene files; the art is not here, so every
// object is blank. Names, tags and wiring follow what the scripts look up.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    static AudioClip[] tracks;

    /// <summary>Registers the four scenes with up to four tracks; a missing track is a minute of silence.</summary>
    public static void Register(params AudioClip[] clips)
    {
        tracks = new AudioClip[4];
        for (int i = 0; i < 4; i++) tracks[i] = i < clips.Length ? clips[i] : AudioClip.Create("silence", 44100 * 60, 1, 44100, false);
        SceneManager.builders["DOWN_LOAD"] = () => Obj("DOWN_LOAD_END").AddComponent<DOWN_LOAD_END>();
        SceneManager.builders["MAIN_LOGO"] = MainLogo;
        SceneManager.builders["PLQY"] = Plqy;
        SceneManager.builders["MUSIC_GM"] = MusicGm;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector2(x, y);
        return o;
    }

    static GameObject Prefab(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject o = Obj(name, null, x, y, tag);
        o.prefab = true;
        return o;
    }

    static GameObject Effect(string name)
    {
        GameObject o = Prefab(name);
        o.AddComponent<TIME_DESTROY>().END = 0.5f;
        return o;
    }

    /// <summary>A trap, or with another tag an item: a blank sprite that a contact or the DESTROY trigger removes.</summary>
    static GameObject Trap(string name, float x, float y, string tag = "TRAP")
    {
        GameObject o = Prefab(name, x, y, tag);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<BoxCollider2D>();
        o.AddComponent<TOUCH_DESTROY>();
        return o;
    }

    static T With<T>(GameObject o, Action<T> set) where T : Component, new()
    {
        T c = o.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    /// <summary>The four tracks as objects named prefix01 to prefix04, each set on the owner's field of that name.</summary>
    static void Tracks(MonoBehaviour owner, string prefix, GameObject parent)
    {
        for (int i = 0; i < 4; i++)
            Set(owner, prefix + "0" + (i + 1), With<AudioSource>(Obj(prefix + "0" + (i + 1), parent), a => a.clip = tracks[i]).gameObject);
    }

    static void Tracks()
    {
        var music = Obj("music_cheak").AddComponent<music_cheak>();
        Tracks(music, "music_", music.gameObject);
    }

    static void Characters(GameObject parent)
    {
        With<PLAYER_CHEAK>(Obj("PLAYER_CHEAK"), c =>
        {
            c.PLAYER_01 = Obj("PLAYER_01", parent);
            c.PLAYER_02 = Obj("PLAYER_02", parent);
        });
    }

    static void MainLogo()
    {
        var main = Obj("LOGO_MAIN").AddComponent<LOGO_MAIN>();
        main.CANVAS_LOGO = Obj("CANVAS_LOGO");
        main.LOGO = Obj("LOGO", main.CANVAS_LOGO);
        main.CANVAS_MAIN = Obj("CANVAS_MAIN");
        GameObject menu = main.MAIN = Obj("MAIN", main.CANVAS_MAIN);
        main.SOUND = Obj("SOUND", menu).AddComponent<Scrollbar>();
        main.R = Obj("R", menu).AddComponent<Scrollbar>();
        main.G = Obj("G", menu).AddComponent<Scrollbar>();
        main.B = Obj("B", menu).AddComponent<Scrollbar>();
        main.MUSIC_ANI = Obj("MUSIC_ANI", menu);
        main.MUSIC_NAME = Label("MUSIC_NAME", menu);
        main.HOW_TO_PLAY_TEXT = Label("HOW_TO_PLAY_TEXT", menu);
        main.FADE_IN_OUT = Obj("FADE_IN_OUT", menu);
        With<text_cope>(Obj("MUSIC_NAME_SHADOW", menu), t =>
        {
            t.cope_target = main.MUSIC_NAME;
            t.this_text = t.gameObject.AddComponent<Text>();
        });
        With<ITEM_COLOR>(Obj("ITEM_IMAGE", menu), c => c.THIS = c.gameObject.AddComponent<Image>());
        Characters(Obj("CHARACTER", menu));

        GameObject panel = main.HOW_TO_PLAY = Obj("HOW_TO_PLAY", menu);
        With<HOW>(panel, h =>
        {
            h.how_1 = Obj("how_1", panel);
            h.how_2 = Obj("how_2", panel);
            h.how_3 = Obj("how_3", panel);
        });
        main.how = Obj("HINT", panel);
        GameObject card = Obj("CARD", panel);
        card.AddComponent<TOUCH_CARD>().Drag_Eff = Obj("DRAG_EFF", card);
        With<EventTrigger>(card, t =>
        {
            t.beginDrag = main.drag_on;
            t.endDrag = main.drag_off;
        });

        Tracks();
        Obj("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
        GameObject touchEffect = Effect("TOUCH_EFF");
        Obj("TOUCH_SCREEN").AddComponent<TOUCH_SCREEN>().TOUCH_EFF = touchEffect;
        Obj("SCREEN_TOUCH_EFF").AddComponent<SCREEN_TOUCH_EFF>().TOUCH_EFF = touchEffect;
        GameObject background = Obj("BG");
        background.AddComponent<Renderer>();
        background.AddComponent<BG_MOVING>().speed = 0.1f;
    }

    static void Plqy()
    {
        Tracks();
        GameObject canvas = Obj("CANVAS");
        GameObject rig = Obj("MUSIC");
        var music = rig.AddComponent<MUSIC>();
        music.bg_bpm = 120;
        music.HZ = new float[1024];
        music.MAP = Obj("MAP", canvas).AddComponent<Scrollbar>();
        music.end_fade = Prefab("END_FADE");
        music.end_page = Obj("END_PAGE", canvas);
        music.end_page.SetActive(false);
        music.TRAP_FOLDER = Obj("TRAP_FOLDER");
        for (int i = 1; i <= 7; i++)
        {
            Set(music, "TRAP_0" + i, Trap("TRAP_0" + i, 20, -4));
            Set(music, "TRAP_0" + i + "_2", Trap("TRAP_0" + i + "_2", 20, -4));
        }
        music.hp_item = Trap("HP_ITEM", 20, -4, "HP_ITEM");
        music.hp_item.AddComponent<ITEM_COLOR>();
        GameObject camera = Obj("Main Camera", rig);
        camera.AddComponent<camera_shake>();
        camera.AddComponent<AudioListener>();

        GameObject runner = Obj("PLAYER", null, -5, -2, "PLAYER");
        runner.AddComponent<Rigidbody2D>();
        runner.AddComponent<BoxCollider2D>().size = new Vector2(6, 8);
        With<PLAYER>(runner, p =>
        {
            p.JUMP = Obj("JUMP", runner);
            p.RUN = Obj("RUN", runner);
            p.DOWN = Obj("DOWN", runner);
            p.Jump_POWER = 7;
            p.REBORN_POS = Obj("REBORN_POS", null, -5, 2);
        });
        runner.AddComponent<TOUCH_TRAP>();
        runner.AddComponent<TOUCH_HP_ITEM>().eat_eff = Effect("EAT_EFF");
        runner.AddComponent<UP>();
        Characters(runner);

        GameObject manager = Obj("GM", null, 0, 0, "IN_GM");
        With<GM>(manager, gm =>
        {
            gm.stop_chang = Obj("STOP", canvas);
            gm.START_FADE = Obj("START_FADE", canvas);
            gm.game_over = Obj("GAME_OVER", canvas);
            gm.HP = Obj("HP", canvas).AddComponent<Slider>();
            gm.atk_eff = Effect("ATK_EFF");
            gm.PLAYER = runner;
            gm.now_count = Label("NOW_COUNT", canvas);
            gm.best_count = Label("BEST_COUNT", canvas);
            gm.NET_WORK_CONECT = Label("NET_WORK_CONECT", canvas);
        });
        With<Unity_Ads>(Obj("ADS", manager.GetComponent<GM>().game_over), a =>
        {
            a._BtnUnityAds = a.gameObject.AddComponent<Button>();
            a.GM_OBJ = manager;
        });
        Obj("GROUND", null, 0, -6, "GROUND").AddComponent<BoxCollider2D>();
        GameObject end = Obj("DESTROY", null, -15, 0, "DESTROY");
        end.AddComponent<BoxCollider2D>();
        end.AddComponent<PLAYER_X_GIJUN>().HAND = rig;
    }

    static void MusicGm()
    {
        var builder = Obj("MUSIC_GM").AddComponent<MUSIC_GM>();
        builder.bg_bpm = 120;
        builder.HZ = new float[1024];
        builder.NOD_OBJECT = Prefab("NOD");
        builder.NOD_OBJECT.AddComponent<BoxCollider2D>();
        builder.NOD_OBJECT.AddComponent<TOUCH_PLAYER>();
        for (int i = 1; i <= 4; i++)
        {
            Set(builder, "NOD_0" + i + "_POS", Obj("NOD_0" + i + "_POS", null, 20, i - 3));
            Set(builder, "TRAP_0" + i, Trap("TRAP_0" + i, 20, -4));
            Set(builder, "TRAP_0" + i + "_POS", Obj("TRAP_0" + i + "_POS", null, 20, -4));
        }
        builder.GROUND_OBJECT = Prefab("GROUND_OBJECT", 20, -6, "GROUND");
        builder.GROUND_POS = Obj("GROUND_POS", null, 20, -6);
        builder.SELECT_MUSIC = Obj("SELECT_MUSIC");
        builder.START_EFF = Obj("START_EFF");
        Tracks(builder, "SELECT_", null);
        builder.bgm = builder.SELECT_01.GetComponent<AudioSource>();
        builder.L = Obj("Main Camera").AddComponent<AudioListener>();
        Obj("PLAYER", null, -5, -2, "PLAYER").AddComponent<BoxCollider2D>();
    }
}

/// <summary>Stands in for the engine's event trigger on the card: its drag calls the menu's methods.</summary>
public class EventTrigger : MonoBehaviour, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IEndDragHandler
{
    public Action beginDrag, endDrag;
    public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData) => beginDrag();
    public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData) => endDrag();
}
