/*
 * Drives each game job end to end, the way a player would. Every test resets the game and loads a
 * scene through Game.Start, then types commands such as run, press, slide, contact, drag, load,
 * touch and network, each of which must answer with an empty string. After that it checks scene
 * objects, components and PlayerPrefs. Timed checks sit between run commands, which advance the
 * game by the given seconds. Tests that need traps or items pass a Song, so that the spectrum
 * readers have sound to react to.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>One test a job of shared/GAME.md, typed as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// Opens the main menu without the logo: a MAIN value of 1, set before the logo scene's first
    /// frame, makes it show MAIN at once, and the tenth of a second lets that first frame run.
    /// </summary>
    static void Menu(params AudioClip[] tracks)
    {
        Start("MAIN_LOGO", tracks);
        PlayerPrefs.SetFloat("MAIN", 1);
        Type("run 0.1");
    }

    /// <summary>
    /// Only spawned copies count, those whose names end with (Clone), so objects placed in a scene
    /// with the TRAP tag are left out.
    /// </summary>
    static GameObject[] Traps() => SceneManager.liveObjects.Where(o => o.tag == "TRAP" && o.name.EndsWith("(Clone)")).ToArray();

    [Fact]
    public void LoadingScreenOpensTheLogoAfterThreeSeconds()
    {
        Start("DOWN_LOAD");
        // MAIN is set to 1 to show that the loading screen resets it to 0, so the logo rather than
        // the menu follows; 2.9 s stays short of the three-second mark and 0.2 s more crosses it.
        PlayerPrefs.SetFloat("MAIN", 1);
        Type("run 2.9");
        Assert.Equal("DOWN_LOAD", SceneManager.current);
        Type("run 0.2");
        Assert.Equal("MAIN_LOGO", SceneManager.current);
        Assert.Equal(0, PlayerPrefs.GetFloat("MAIN"));
        Assert.NotNull(Find("LOGO"));
        Assert.Null(Find("MAIN"));
    }

    [Fact]
    public void LogoUntilGoToMainAndTheMenuAtOnceOnceBackFromAGame()
    {
        Start("MAIN_LOGO");
        Type("run 0.5");
        Assert.NotNull(Find("LOGO"));
        Type("press LOGO_MAIN GO_TO_MAIN", "run 0.1");
        Assert.Null(Find("LOGO"));
        Assert.NotNull(Find("MAIN"));

        // With MAIN at 1 the next logo-scene load goes straight to the menu, but the load after
        // that shows the logo again, so one load uses the flag up.
        PlayerPrefs.SetFloat("MAIN", 1);
        Type("load MAIN_LOGO", "run 0.1");
        Assert.NotNull(Find("MAIN"));
        Type("load MAIN_LOGO", "run 0.1");
        Assert.NotNull(Find("LOGO"));
    }

    [Fact]
    public void TrackChoiceWrapsBothWaysShowsItsNameAndPlaysAtOnce()
    {
        Menu();
        // The down press alone shows no MUSIC_ANI; only after SELECT_MUSIC_UP and a frame does it
        // appear, with the choice wrapped back from 0 to 3.
        Type("press LOGO_MAIN BACK_SELECT_MUSIC_DOWN");
        Assert.Null(Find("MUSIC_ANI"));
        Type("press LOGO_MAIN SELECT_MUSIC_UP", "run 0.1");
        Assert.NotNull(Find("MUSIC_ANI"));
        Assert.Equal(3, PlayerPrefs.GetFloat("MUSIC"));
        Assert.Equal(3, PlayerPrefs.GetFloat("select_music_number"));
        Assert.NotNull(Find("music_04"));
        Assert.Null(Find("music_01"));

        // Two steps forward from 3 wrap through 0 to 1, and a track time under a tenth of a second
        // shows that music_02 started on the last press.
        Type("press LOGO_MAIN NEXT_SELECT_MUSIC_DOWN", "run 0.1", "press LOGO_MAIN NEXT_SELECT_MUSIC_DOWN", "run 0.1");
        Assert.Equal(1, PlayerPrefs.GetFloat("MUSIC"));
        Assert.Equal("Eternal bliss piano", Get<Text>("MUSIC_NAME").text);
        Assert.InRange(Get<AudioSource>("music_02").time, 0.01f, 0.1f);
        Assert.Null(Find("music_04"));
    }

    [Fact]
    public void CharacterChoiceShowsItAndAppliesItsLiftGravityAndTraps()
    {
        Menu(Song(20));
        Type("press LOGO_MAIN SELECT_PLAYER", "run 0.1");
        Assert.NotNull(Find("FADE_IN_OUT"));
        Assert.Equal(1, PlayerPrefs.GetFloat("PLAYER"));
        Assert.NotNull(Find("PLAYER_02"));
        Assert.Null(Find("PLAYER_01"));

        // Two seconds of play with a song give the spectrum time to spawn traps, and all of them
        // must be the second runner's set, named with _2; that runner jumps with power 3 and falls
        // with gravity scale 1.3.
        Type("load PLQY", "run 2");
        Assert.NotNull(Find("PLAYER_02"));
        Assert.Equal(3, Get<UP>("PLAYER").Jump_POWER);
        Assert.Equal(1.3f, Get<Rigidbody2D>("PLAYER").gravityScale);
        Assert.NotEmpty(Traps());
        Assert.All(Traps(), t => Assert.EndsWith("_2(Clone)", t.name));

        // Back on the menu, a second SELECT_PLAYER press returns the choice from 1 to 0 and shows
        // the first runner again.
        Type("load MAIN_LOGO", "run 0.1", "press LOGO_MAIN GO_TO_MAIN", "press LOGO_MAIN SELECT_PLAYER", "run 0.1");
        Assert.Equal(0, PlayerPrefs.GetFloat("PLAYER"));
        Assert.NotNull(Find("PLAYER_01"));
    }

    [Fact]
    public void ItemColourIsStoredAndTintsImagesAndItems()
    {
        Menu(Song(20));
        // Each slider stores its channel under R, G or B, and the preview image takes all three
        // channels with full alpha.
        Type("slide R 0.2", "slide G 0.4", "slide B 0.6", "run 0.1");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("G"));
        Color image = Get<Image>("ITEM_IMAGE").color;
        Assert.Equal((0.2f, 0.4f, 0.6f, 1f), (image.r, image.g, image.b, image.a));

        // Items spawned in play read the stored channels, so one second of the song is enough to
        // find a tinted HP_ITEM clone; alpha is not compared there.
        Type("load PLQY", "run 1");
        Color item = Get<SpriteRenderer>("HP_ITEM(Clone)").color;
        Assert.Equal((0.2f, 0.4f, 0.6f), (item.r, item.g, item.b));
    }

    [Fact]
    public void VolumeIsStoredAndSetsThePlayingTrack()
    {
        Menu();
        // The slider value is both stored under SOUND and applied to the menu's music_01 source.
        Type("slide SOUND 0.7", "run 0.1");
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("SOUND"));
        Assert.Equal(0.7f, Get<AudioSource>("music_01").volume);
    }

    [Fact]
    public void HowToPlayShowsOneOfThreePagesOrLoadsTheGameAndTheCardShowsTheHint()
    {
        Menu();
        Assert.Equal("ON", Get<Text>("HOW_TO_PLAY_TEXT").text);
        Type("press LOGO_MAIN HOW_TO_PLAY_OR_PLAY", "run 0.1");
        Assert.NotNull(Find("HOW_TO_PLAY"));
        // Exactly one page must be shown, the one numbered by the static HOW_TO_PLAY_RAN, so the
        // check holds whichever of the three was picked.
        Assert.Equal(new[] { "how_" + LOGO_MAIN.HOW_TO_PLAY_RAN }, new[] { "how_1", "how_2", "how_3" }.Where(n => Find(n) != null));

        // The card takes the pointer position as given, here (300, 200), and is at half scale.
        Type("drag CARD 300 200");
        Assert.Equal("(300, 200, 0)", Find("CARD").transform.position.ToString());
        Assert.Equal(0.5f, Find("CARD").transform.localScale.x);
        Assert.Null(Find("HINT"));
        // The drag command alone leaves no HINT, so begin-drag is sent straight to every handler
        // on the card with an empty event, and that brings HINT and DRAG_EFF.
        foreach (IBeginDragHandler h in Find("CARD").GetComponents<IBeginDragHandler>()) h.OnBeginDrag(new PointerEventData());
        Assert.NotNull(Find("HINT"));
        Assert.NotNull(Find("DRAG_EFF"));

        Type("press LOGO_MAIN HOW_TO_PLAY_ON_OFF", "run 0.1");
        Assert.Equal("OFF", Get<Text>("HOW_TO_PLAY_TEXT").text);
        Type("press LOGO_MAIN HOW_TO_PLAY_ON_OFF", "run 0.1");
        Assert.Equal("ON", Get<Text>("HOW_TO_PLAY_TEXT").text);
        // Each ON_OFF press flips the text, and with the pages OFF the same button loads the game
        // scene at once, within the press.
        Type("press LOGO_MAIN HOW_TO_PLAY_ON_OFF", "run 0.1", "press LOGO_MAIN HOW_TO_PLAY_OR_PLAY");
        Assert.Equal("PLQY", SceneManager.current);

        Menu();
        // GO_GAME_START loads the game scene from a fresh menu without showing any pages.
        Type("press LOGO_MAIN GO_GAME_START");
        Assert.Equal("PLQY", SceneManager.current);
    }

    [Fact]
    public void ResetClearsTheBestScores()
    {
        Menu();
        PlayerPrefs.SetFloat("2_best", 9);
        PlayerPrefs.SetFloat("4_best", 3);
        // RESET works within the press itself, with no run, and clears more than one track's
        // best-score key.
        Type("press LOGO_MAIN RESET");
        Assert.Equal(0, PlayerPrefs.GetFloat("2_best"));
        Assert.Equal(0, PlayerPrefs.GetFloat("4_best"));
    }

    [Fact]
    public void TheLevelScrollsWithTheMusicAndItsTrapsAndItemsComeFromTheSpectrum()
    {
        Start("PLQY", Song(20));
        Type("run 3");
        MUSIC music = Get<MUSIC>("MUSIC");
        Assert.InRange(music.debugTime, 2.9f, 3f);
        // MUSIC moves 10 units per second of track time, so near 3 s it sits near x = 30; the MAP
        // bar shows the share played of the 20 s song, about 0.15.
        Assert.Equal(music.debugTime * 10, Find("MUSIC").transform.position.x, 3);
        Assert.Equal(music.debugTime / 20, Get<Scrollbar>("MAP").value, 3);
        // Three seconds give ten to fifteen traps, each with exactly one child, an HP_ITEM, and
        // each parented to TRAP_FOLDER.
        Assert.InRange(Traps().Length, 10, 15);
        Assert.All(Traps(), t => Assert.StartsWith("HP_ITEM", Assert.Single(t.transform).gameObject.name));
        Assert.All(Traps(), t => Assert.Equal("TRAP_FOLDER", t.transform.parent.gameObject.name));

        int spawned = Traps().Length;
        // Emptying health stops the spawning, so a further second adds no trap.
        Type("slide HP 0", "run 1");
        Assert.Equal(spawned, Traps().Length);

        // With no track registered, three seconds spawn nothing.
        Start("PLQY");
        Type("run 3");
        Assert.Empty(Traps());
    }

    [Fact]
    public void HealthDrainsTrapsHurtOncePerHalfSecondItemsHealAndCount()
    {
        Start("PLQY", Song(20));
        PlayerPrefs.SetFloat("1_best", 12);
        Type("run 1");
        Slider hp = Get<Slider>("HP");
        // Health starts at 0.6 and drains 0.045 per second, so one second leaves 0.555.
        Assert.Equal(0.6f - 0.045f, hp.value, 3);
        Vector3 rest = Find("Main Camera").transform.localPosition;

        float before = hp.value;
        // A trap takes 0.07 on the contact itself, with no frame needed, and starts a camera
        // shake.
        Type("contact PLAYER TRAP");
        Assert.Equal(before - 0.07f, hp.value, 4);
        Assert.NotNull(Find("ATK_EFF(Clone)"));
        Type("run 0.1");
        Assert.NotEqual(rest, Find("Main Camera").transform.localPosition);
        before = hp.value;
        // A second touch within half a second of a hit does nothing; once the camera is back at
        // rest, a trap hurts again.
        Type("contact PLAYER TRAP");
        Assert.Equal(before, hp.value);
        Type("run 0.5");
        Assert.Equal(rest, Find("Main Camera").transform.localPosition);
        before = hp.value;
        Type("contact PLAYER TRAP");
        Assert.Equal(before - 0.07f, hp.value, 4);

        GameObject item = GameObject.FindWithTag("HP_ITEM");
        before = hp.value;
        // The item object is gone after one frame, and the expected health counts that frame's
        // drain: a heal of 0.045 less 0.045 / 60.
        Type("contact PLAYER HP_ITEM", "run 0.02");
        Assert.True(item == null);
        Assert.NotNull(Find("EAT_EFF(Clone)"));
        Assert.Equal(before + 0.045f - 0.045f / 60, hp.value, 4);
        Assert.Equal(": 01", Get<Text>("NOW_COUNT").text);
        // The best shown is the track 0 best, which is kept under key 1_best.
        Assert.Equal("BEST : 12", Get<Text>("BEST_COUNT").text);
        // The count text follows get_item on the next frame, two digits wide, so 7 shows as : 07.
        Get<GM>("GM").get_item = 7;
        Type("run 0.02");
        Assert.Equal(": 07", Get<Text>("NOW_COUNT").text);
    }

    [Fact]
    public void RunnerJumpsTwiceDucksStandsLandsAndRespawns()
    {
        Start("PLQY");
        Type("run 0.1");
        var body = Get<Rigidbody2D>("PLAYER");
        Type("press PLAYER JUMP_KEY", "run 0.02");
        Assert.Equal(7, body.velocity.y);
        Assert.NotNull(Find("JUMP"));
        Assert.Null(Find("RUN"));
        // Velocity is zeroed between presses so each check sees only that press: the second jump
        // gives 7 again and the third gives nothing.
        body.velocity = new Vector2(0, 0);
        Type("press PLAYER JUMP_KEY");
        Assert.Equal(7, body.velocity.y);
        body.velocity = new Vector2(0, 0);
        Type("press PLAYER JUMP_KEY");
        Assert.Equal(0, body.velocity.y);
        // DOWN_KEY_UP in the air drives the runner down at 21.
        Type("press PLAYER DOWN_KEY_UP");
        Assert.Equal(-21, body.velocity.y);

        // Landing on GROUND resets jump_count to 0 and brings back the RUN pose.
        Type("press PLAYER DOWN_KEY_DOWN", "contact PLAYER GROUND", "run 0.02");
        Assert.NotNull(Find("RUN"));
        Assert.Equal(0, Get<PLAYER>("PLAYER").jump_count);
        // On the ground, DOWN_KEY_UP lowers the collider height from 8 to 4 and shows DOWN, and
        // DOWN_KEY_DOWN restores it.
        Type("press PLAYER DOWN_KEY_UP", "run 0.02");
        Assert.Equal(4, Get<BoxCollider2D>("PLAYER").size.y);
        Assert.NotNull(Find("DOWN"));
        Type("press PLAYER DOWN_KEY_DOWN");
        Assert.Equal(8, Get<BoxCollider2D>("PLAYER").size.y);

        // REBRON puts the runner back at (-5, 2, 0).
        Type("press PLAYER REBRON", "run 0.02");
        Assert.Equal("(-5, 2, 0)", Find("PLAYER").transform.position.ToString());

        // Holding CHEAKE_BUTTON sets an upward speed of 5 on a frame; after CHEAKE_BUTTON_UP a
        // frame leaves a zeroed speed alone, while up gives 5 within the press.
        Type("press PLAYER CHEAKE_BUTTON_DOWN", "run 0.02");
        Assert.Equal(5, body.velocity.y);
        Type("press PLAYER CHEAKE_BUTTON_UP");
        body.velocity = new Vector2(0, 0);
        Type("run 0.02");
        Assert.Equal(0, body.velocity.y);
        Type("press PLAYER up");
        Assert.Equal(5, body.velocity.y);
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeGoesOn()
    {
        Start("PLQY", Song(20));
        // stop_on halts both the health drain and the track time, so a further second changes
        // neither.
        Type("run 1", "press GM stop_on");
        float hp = Get<Slider>("HP").value, time = Get<AudioSource>("music_01").time;
        Type("run 1");
        Assert.NotNull(Find("STOP"));
        Assert.Equal(hp, Get<Slider>("HP").value);
        Assert.Equal(time, Get<AudioSource>("music_01").time);
        // After stop_off the track goes on from the frozen time, about half a second further after
        // 0.5 s, and health drains again.
        Type("press GM stop_off", "run 0.5");
        Assert.Null(Find("STOP"));
        Assert.True(Get<Slider>("HP").value < hp);
        Assert.Equal(time + 0.5f, Get<AudioSource>("music_01").time, 2);
    }

    [Fact]
    public void GameOverAtZeroHealthThenRestartOrBackToTheMenu()
    {
        Start("PLQY", Song(20));
        Type("run 1");
        // The 0.01 left drains away within half a second at 0.045 per second, and health stays at
        // 0.
        Get<Slider>("HP").value = 0.01f;
        Type("run 0.5");
        Assert.Equal(0, Get<Slider>("HP").value);
        Assert.NotNull(Find("GAME_OVER"));
        // At game over the track stops through pitch 0 and no new traps spawn.
        Assert.Equal(0, Get<AudioSource>("music_01").pitch);
        int traps = Traps().Length;
        Type("run 1");
        Assert.Equal(traps, Traps().Length);

        Type("press GM RESTART", "run 0.1");
        Assert.Null(Find("GAME_OVER"));
        // RESTART refills health to 0.6, less up to a tenth of a second's drain of 0.0045.
        Assert.InRange(Get<Slider>("HP").value, 0.59f, 0.6f);
        // GO_MAIN pressed during a pause sets the time scale back to 1 and shows the menu.
        Type("press GM stop_on", "press GM GO_MAIN", "run 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("MAIN"));
    }

    [Fact]
    public void OneContinueByAdOnlyOnlineAndOnlyOnce()
    {
        Start("PLQY", Song(20));
        Type("run 0.1", "slide HP 0", "run 0.1");
        Assert.StartsWith("You can not be followed", Get<Text>("NET_WORK_CONECT").text);
        // Offline, the ad button leaves the game over in place.
        Type("press ADS OnBtnUnityAds", "run 0.1");
        Assert.NotNull(Find("GAME_OVER"));

        // Once online, one press continues within the press, with full health of 0.6 and the
        // track's pitch back to 1.
        Type("network on", "run 0.1");
        Assert.StartsWith("You can be followed only once", Get<Text>("NET_WORK_CONECT").text);
        Type("press ADS OnBtnUnityAds");
        Assert.Null(Find("GAME_OVER"));
        Assert.Equal(0.6f, Get<Slider>("HP").value);
        Assert.Equal(1, Get<AudioSource>("music_01").pitch);
        Type("run 0.1");
        Assert.Equal("You can not do it anymore after", Get<Text>("NET_WORK_CONECT").text);

        // After the one continue, a further ad press keeps GAME_OVER, and the item count of 3 ends
        // at 0.
        Get<GM>("GM").get_item = 3;
        Type("slide HP 0", "run 0.1", "press ADS OnBtnUnityAds", "run 0.1");
        Assert.Equal(0, Get<GM>("GM").get_item);
        Assert.NotNull(Find("GAME_OVER"));
    }

    [Fact]
    public void TheEndOfTheTrackFadesShowsTheEndPageAndSavesTheBest()
    {
        Start("PLQY", Song(4));
        PlayerPrefs.SetFloat("select_music_number", 2);
        // On a 4 s song the end fade appears between 1.4 and 1.6 s, as a child of GM.
        Type("run 1.4");
        Assert.Null(Find("END_FADE(Clone)"));
        Type("run 0.2");
        Assert.Equal("GM", Find("END_FADE(Clone)").transform.parent.gameObject.name);
        GM gm = Get<GM>("GM");
        gm.get_item = 5;
        // The end page waits for the track's end: it is absent at 3.9 s and present at 4.0 s, with
        // still just one fade made.
        Type("run 2.3");
        Assert.Null(Find("END_PAGE"));
        Type("run 0.1");
        Assert.NotNull(Find("END_PAGE"));
        Assert.Single(Named("END_FADE(Clone)"));
        // Track 2 keeps its best under key 3_best.
        Assert.Equal(5, PlayerPrefs.GetFloat("3_best"));

        float hp = Get<Slider>("HP").value;
        // With the end page up, item and trap touches change neither the count nor health, and
        // health no longer drains.
        Type("press GM TOUCH_HP_ITEM", "press GM TOUCH_TRAP", "run 0.5");
        Assert.Equal(5, gm.get_item);
        Assert.Equal(hp, Get<Slider>("HP").value);
    }

    [Fact]
    public void RhythmBuilderWaitsForATrackThenBuildsOnTheBeat()
    {
        Start("MUSIC_GM", Song(20));
        Type("run 0.5");
        // Until a track is chosen, the builder holds the time scale at 0 and shows SELECT_MUSIC.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("SELECT_MUSIC"));
        Type("press MUSIC_GM SELECT_1", "run 3");
        Assert.Null(Find("SELECT_MUSIC"));
        Transform level = Find("MUSIC_GM").transform;
        // The level slides left at 10 units per second of track time, the reverse of MUSIC in
        // play, and three seconds build one to six ground pieces and at least one note.
        Assert.Equal(-10 * Get<MUSIC_GM>("MUSIC_GM").debugTime, level.position.x, 3);
        Assert.Contains(level, c => c.gameObject.name == "GROUND_OBJECT(Clone)");
        Assert.Contains(level, c => c.gameObject.name == "NOD(Clone)");
        Assert.InRange(level.Count(c => c.gameObject.name == "GROUND_OBJECT(Clone)"), 1, 6);

        // A reload opens on the track choice again, with SELECT_01 present.
        Type("load MUSIC_GM", "run 0.1");
        Assert.NotNull(Find("SELECT_01"));

        Start("MUSIC_GM");
        Type("press MUSIC_GM SELECT_2", "run 3");
        // With no track registered, a choice builds nothing in three seconds.
        Assert.Empty(Find("MUSIC_GM").transform);
    }

    [Fact]
    public void EffectsComeAndGoTrapsItemsAndNotesAreRemovedAndThingsFollow()
    {
        Menu();
        Type("touch 100 200", "run 0.1");
        // One touch makes seven effect clones at the same world point, and all are gone 0.6 s
        // after release.
        Assert.Equal(7, Named("TOUCH_EFF(Clone)").Length);
        Assert.All(Named("TOUCH_EFF(Clone)"), e => Assert.Equal("(-6.75, -2.5, 0)", e.transform.position.ToString()));
        Type("release", "run 0.6");
        Assert.Empty(Named("TOUCH_EFF(Clone)"));
        // The background texture offset scrolls 0.1 per second, and the shadow text copies the
        // track name.
        float offset = Get<Renderer>("BG").material.mainTextureOffset.x;
        Type("run 1");
        Assert.Equal(offset + 0.1f, Get<Renderer>("BG").material.mainTextureOffset.x, 3);
        Assert.Equal(Get<Text>("MUSIC_NAME").text, Get<Text>("MUSIC_NAME_SHADOW").text);

        Start("PLQY", Song(20));
        Type("run 1");
        // DESTROY follows MUSIC's x, and a trap it touches is removed.
        Assert.Equal(Find("MUSIC").transform.position.x, Find("DESTROY").transform.position.x);
        int traps = Traps().Length;
        Type("contact DESTROY TRAP");
        Assert.Equal(traps - 1, Traps().Length);

        Start("MUSIC_GM", Song(20));
        Type("run 0.1", "press MUSIC_GM SELECT_1", "run 3");
        int notes = Named("NOD(Clone)").Length;
        // In the builder, a note that PLAYER touches is removed.
        Type("contact PLAYER NOD(Clone)");
        Assert.Equal(notes - 1, Named("NOD(Clone)").Length);
    }
}
