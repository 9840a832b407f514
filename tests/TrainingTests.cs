/*
 * Builds the training menu, each chapter script and the two purchase gates with Stage, then
 * presses their handlers in order. After each press it checks which objects are active or drawn,
 * what audio plays, which object or component has been destroyed and which scene SceneManager
 * recorded. Chapter scripts advance one next_feature press at a time, so each block of asserts
 * describes the state after the press above it. Microphone devices and PlayerPrefs are static, so
 * the tests that change them restore them in finally blocks.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The training menu, its six chapters and the two purchase gates.</summary>
public class TrainingTests
{
    /// <summary>
    /// These are the cover objects each chapter-menu test makes; the chapter button test checks
    /// which one, if any, gets hidden.
    /// </summary>
    static readonly string[] covers = { "training_cover", "wedding_cover", "VS_HQ_cover", "large_conf_cover" };

    static training_chapter0 ChapterMenu()
    {
        // All six chapter panels start active, so a press must hide the others. Each button object
        // carries an Image for its highlight colour.
        training_chapter0 menu = Stage.Script<training_chapter0>("chapter_1", "chapter_2", "chapter_3", "chapter_4", "chapter_5", "chapter_6");
        foreach (string cover in covers) Stage.Make(cover);
        for (int i = 1; i <= 6; i++) Stage.Make($"chapter{i}_button").AddComponent<Image>();
        Player.Frame(0.1f);
        return menu;
    }

    [Theory]
    [InlineData(1, "training_cover")]
    [InlineData(2, "large_conf_cover")]
    [InlineData(3, "wedding_cover")]
    [InlineData(4, null)]
    [InlineData(5, "VS_HQ_cover")]
    [InlineData(6, null)]
    public void Chapter_button_shows_its_panel_alone_its_room_and_its_highlight(int chapter, string uncovered)
    {
        training_chapter0 menu = ChapterMenu();
        // The next chapter's button round the ring goes first (chapter 6 gives 1, chapter 3 gives
        // 4). The checked state must therefore undo an earlier press rather than simply match the
        // start.
        Stage.Call(menu, $"chapter_button{chapter % 6 + 1}_fn");
        Stage.Call(menu, $"chapter_button{chapter}_fn");
        for (int i = 1; i <= 6; i++)
        {
            Assert.Equal(i == chapter, Stage.Field(menu, $"chapter_{i}").activeSelf);
            // Color32 becomes Color by dividing each byte by 255, so the highlight compares as
            // about 0.302, 0.722 and 0.8, and the plain colour as about 0.902 each.
            Color32 colour = i == chapter ? new Color32(77, 184, 204, 255) : new Color32(230, 230, 230, 255);
            Assert.Equal(colour, GameObject.Find($"chapter{i}_button").GetComponent<Image>().color);
        }
        // Each cover is drawn except the one uncovered for the chapter; chapters 4 and 6 leave all
        // four drawn.
        foreach (string cover in covers) Assert.Equal(cover != uncovered, Stage.Drawn(cover));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    public void Begin_chapter_loads_its_room_and_only_chapter_1_keeps_the_audio(int chapter)
    {
        training_chapter0 menu = ChapterMenu();
        GameObject audio = menu.audio_gameobject;
        Stage.Call(menu, $"begin_chapter{chapter}");
        Assert.Equal($"Training/training_room_chapter{chapter}", Stage.Loaded);
        // A load destroys every object not given to DontDestroyOnLoad. The audio object therefore
        // survives only where the handler keeps it, which the test expects for chapter 1 alone.
        Assert.Equal(chapter == 1, audio != null);
        // LoadScene never unloads a kept object, so it is destroyed here to keep it out of later
        // tests. Destroy returns at once when the object is already gone.
        UnityEngine.Object.Destroy(audio);
    }

    static GameObject CarriedSounds()
    {
        // The Sounds object is kept over loads, as an earlier scene would carry it; the chapter 1
        // tests check it is gone after leaving.
        GameObject sounds = Stage.Make("Sounds");
        UnityEngine.Object.DontDestroyOnLoad(sounds);
        return sounds;
    }

    [Fact]
    public void Chapter_1_shows_the_tips_then_leaves_the_carried_sounds_for_chapter_2()
    {
        training_chapter1 chapter = Stage.Script<training_chapter1>("button_next", "chapter_desc");
        GameObject sounds = CarriedSounds();
        // Runs Start before the first press.
        Player.Frame(0.1f);
        chapter.next_feature();
        Stage.Shown(chapter.tips_board, chapter.tips_floating, chapter.button_next_chapter);
        Stage.Hidden(chapter.button_next, chapter.chapter_desc);
        chapter.next_feature();
        Assert.Equal("Training/training_room_chapter2", Stage.Loaded);
        // LoadScene leaves kept objects alone, so a null here means the Sounds object was
        // destroyed on the way out of the chapter.
        Assert.True(sounds == null);
    }

    [Fact]
    public void Chapter_1_exit_returns_to_the_training_menu_without_the_sounds()
    {
        training_chapter1 chapter = Stage.Script<training_chapter1>();
        GameObject sounds = CarriedSounds();
        chapter.exit_to_chapter0();
        Assert.Equal("Training/training_room_chapter0", Stage.Loaded);
        Assert.True(sounds == null);
    }

    static training_chapter2 Chapter2()
    {
        training_chapter2 chapter = Stage.Script<training_chapter2>("button_next", "chapter_desc", "env_conference_room");
        // The microphone step plays a clip on this object's source, so it needs one.
        chapter.user_audio_button_enabled.AddComponent<AudioSource>();
        Player.Frame(0.1f);
        return chapter;
    }

    [Fact]
    public void Chapter_2_runs_heatmap_frozen_map_flare_and_microphone_then_loads_chapter_3()
    {
        training_chapter2 chapter = Chapter2();
        // Makes 65 quads with heatmap scripts and hides their renderers, so being drawn shows
        // either gaze or a later step.
        heatmap[] quads = Enumerable.Range(1, 65).Select(i => Stage.Make($"Quad{i}").AddComponent<heatmap>()).ToArray();
        foreach (heatmap quad in quads) quad.GetComponent<Renderer>().enabled = false;
        chapter.next_feature();
        Stage.Shown(chapter.heatmap_desc);
        Stage.Hidden(chapter.chapter_desc);
        chapter.next_feature();
        Stage.Shown(chapter.heatmap_gameobject);
        Stage.Hidden(chapter.heatmap_desc);
        Renderer gazed = quads[0].GetComponent<Renderer>();
        // Fifty frames of gaze add 5 s; with full_heat_seconds at 10 the heat is 0.5, so green and
        // blue become 1 - 0.5 = 0.5. The second after leaving adds nothing, because Update counts
        // only while e is 1.
        quads[0].heatmap_quad_hover();
        Stage.Run(5);
        quads[0].heatmap_quad_leave();
        Stage.Run(1);
        Assert.True(gazed.enabled);
        Assert.Equal(0.5f, gazed.material.color.g, 0.02f);
        // An ungazed quad keeps the material's default white.
        Assert.Equal(Color.white, quads[1].GetComponent<Renderer>().material.color);
        chapter.next_feature();
        // Every heatmap component compares equal to null, yet GameObject.Find still finds Quad65
        // and it is drawn. The step therefore destroys the scripts and leaves the quads' objects
        // showing.
        Assert.All(quads, quad => Assert.True(quad == null));
        Assert.True(Stage.Drawn("Quad65"));
        // The live conference room is hidden and its grey copy shown, which freezes the map.
        Stage.Hidden(chapter.env_conference_room);
        Stage.Shown(chapter.env_conference_room_grey);
        chapter.next_feature();
        // The heatmap parent object is destroyed when this step starts, and the live room returns.
        Assert.True(chapter.heatmap_gameobject == null);
        Stage.Shown(chapter.flare_desc, chapter.env_conference_room);
        Stage.Hidden(chapter.env_conference_room_grey);
        chapter.next_feature();
        Stage.Shown(chapter.lens_flare_trigger);
        Stage.Hidden(chapter.flare_desc);
        chapter.next_feature();
        Stage.Shown(chapter.audio_feedback_desc, chapter.skip_button);
        Stage.Hidden(chapter.lens_flare_trigger);
        chapter.next_feature();
        AudioSource user = chapter.user_audio_button_enabled.GetComponent<AudioSource>();
        // Microphone.Start hands back a clip while a device is listed, so a set clip that is
        // playing shows the recording was attached.
        Assert.True(user.clip != null && user.isPlaying);
        Stage.Shown(chapter.button_next_chapter);
        Stage.Hidden(chapter.button_next, chapter.skip_button, chapter.audio_feedback_desc);
        chapter.next_feature();
        Assert.Equal("Training/training_room_chapter3", Stage.Loaded);
    }

    [Fact]
    public void Without_a_microphone_step_7_still_ends_and_shows_the_next_chapter_button()
    {
        training_chapter2 chapter = Chapter2();
        // Setting counter to 6 lets the next press run step 7, the microphone step, without the
        // six presses before it.
        chapter.counter = 6;
        // With no device, Microphone.Start returns null and GetPosition stays 0.
        Microphone.devices = new string[0];
        try
        {
            // The press runs on a task with a 5 s limit, so a step that waited forever on the
            // recording fails the test instead of hanging the run.
            Assert.True(Task.Run(chapter.next_feature).Wait(5000));
        }
        finally
        {
            Microphone.devices = new[] { "Microphone" };
        }
        Stage.Shown(chapter.button_next_chapter);
        Stage.Hidden(chapter.button_next);
    }

    [Fact]
    public void Skipping_audio_feedback_goes_to_chapter_3_without_the_microphone()
    {
        training_chapter2 chapter = Chapter2();
        AudioSource user = chapter.user_audio_button_enabled.GetComponent<AudioSource>();
        chapter.skip_audio_feedback();
        Assert.Equal("Training/training_room_chapter3", Stage.Loaded);
        // Skipping never starts a recording, so the source gets no clip.
        Assert.True(user.clip == null);
    }

    [Fact]
    public void Chapter_3_shows_attention_plays_distractions_on_time_then_heartbeat_then_loads_chapter_4()
    {
        training_chapter3 chapter = Stage.Script<training_chapter3>("button_next", "chapter_desc");
        Player.Frame(0.1f);
        chapter.next_feature();
        chapter.next_feature();
        Stage.Shown(chapter.audience_attention_text);
        Stage.Hidden(chapter.chapter_desc);
        chapter.next_feature();
        Stage.Shown(chapter.audience_attention_graph);
        Stage.Hidden(chapter.audience_attention_text);
        chapter.next_feature();
        Stage.Shown(chapter.sound_dist_desc);
        Stage.Hidden(chapter.audience_attention_graph);
        chapter.next_feature();
        Stage.Hidden(chapter.sound_dist_desc);
        // Press 5 starts the distractions. After 4.8 s the train sound is silent, by 5.2 s it
        // plays, and by 40.7 s the drill sound plays too.
        Stage.Run(4.8f);
        Assert.False(chapter.audio_source_train.isPlaying);
        Stage.Run(0.4f);
        Assert.True(chapter.audio_source_train.isPlaying);
        Assert.False(chapter.audio_source_drill.isPlaying);
        Stage.Run(35.5f);
        Assert.True(chapter.audio_source_drill.isPlaying);
        chapter.next_feature();
        Stage.Shown(chapter.heartbeat_desc);
        // Both distraction sources compare equal to null, so press 6 destroys them.
        Assert.True(chapter.audio_source_train == null && chapter.audio_source_drill == null);
        chapter.next_feature();
        Assert.True(chapter.audio_source_heartbeat.isPlaying);
        Stage.Shown(chapter.button_next_chapter);
        Stage.Hidden(chapter.heartbeat_desc, chapter.button_next);
        chapter.next_feature();
        Assert.False(chapter.audio_source_heartbeat.isPlaying);
        Assert.Equal("Training/training_room_chapter4", Stage.Loaded);
    }

    [Fact]
    public void Chapter_3_step_6_silences_a_distraction_not_yet_started()
    {
        training_chapter3 chapter = Stage.Script<training_chapter3>();
        // No frame runs before these presses, so Start first runs inside the Run below. The local
        // drill reference can still read isPlaying after the component is destroyed.
        for (int press = 1; press <= 5; press++) chapter.next_feature();
        AudioSource drill = chapter.audio_source_drill;
        Stage.Run(6);
        chapter.next_feature();
        // Press 6 comes 6 s after press 5, well before the 40.7 s by which the drill plays in the
        // test above; 40 more seconds must leave it silent.
        Stage.Run(40);
        Assert.False(drill.isPlaying);
    }

    [Fact]
    public void Chapter_4_shows_the_speakers_then_loads_chapter_5()
    {
        training_chapter4 chapter = Stage.Script<training_chapter4>("button_next", "chapter_desc");
        chapter.next_feature();
        Stage.Shown(chapter.motiv_speakers, chapter.button_next_chapter);
        Stage.Hidden(chapter.chapter_desc, chapter.button_next);
        chapter.next_feature();
        Assert.Equal("Training/training_room_chapter5", Stage.Loaded);
    }

    [Fact]
    public void Chapter_5_shows_six_panels_one_at_a_time_then_loads_chapter_6()
    {
        training_chapter5 chapter = Stage.Script<training_chapter5>("button_next", "chapter_desc");
        GameObject[] panels = { chapter.intro_jamie, chapter.intro_content_desc, chapter.intro_content, chapter.end_desc, chapter.end_ideas, chapter.structure_practice };
        // Press p shows only panel p - 1. Press 7 matches no panel, so all six are hidden and the
        // next-chapter button shows.
        for (int press = 1; press <= 7; press++)
        {
            chapter.next_feature();
            for (int i = 0; i < panels.Length; i++) Assert.Equal(i == press - 1, panels[i].activeSelf);
        }
        Stage.Shown(chapter.button_next_chapter);
        Stage.Hidden(chapter.chapter_desc, chapter.button_next);
        chapter.next_feature();
        Assert.Equal("Training/training_room_chapter6", Stage.Loaded);
    }

    [Fact]
    public void Chapter_6_plays_one_clip_per_speech_then_shows_the_finish_button()
    {
        training_chapter6 chapter = Stage.Script<training_chapter6>("lit_text1", "lit_text2", "next_chapter_button");
        chapter.next_feature();
        Stage.Shown(chapter.speech_king);
        Stage.Hidden(chapter.speech_churchill, chapter.lit_text1, chapter.lit_text2);
        // Clips are played out of order, and only the one played last is playing afterwards, so
        // each play stops the speech's other clip.
        chapter.play_king2();
        chapter.play_king1();
        Assert.True(chapter.king_audio_clip1.isPlaying);
        Assert.False(chapter.king_audio_clip2.isPlaying);
        chapter.next_feature();
        // The next press stops the playing clip and switches to the other speech.
        Assert.False(chapter.king_audio_clip1.isPlaying);
        Stage.Shown(chapter.speech_churchill);
        Stage.Hidden(chapter.speech_king);
        chapter.play_churchill1();
        chapter.play_churchill2();
        Assert.True(chapter.churchill_audio_clip2.isPlaying);
        Assert.False(chapter.churchill_audio_clip1.isPlaying);
        chapter.next_feature();
        Assert.False(chapter.churchill_audio_clip2.isPlaying);
        Stage.Shown(chapter.finish_course_button);
        Stage.Hidden(chapter.speech_churchill, chapter.next_chapter_button);
    }

    [Theory]
    [InlineData(typeof(training_room_purchased), "course_code_accepted", "ai", "training_room_not_purchased")]
    [InlineData(typeof(wedding_room_purchased), "wedding_room_accepted", "wedding_purchased", "wedding_not_purchased")]
    public void Purchase_gate_stays_locked_unless_its_key_was_accepted(Type gate, string key, string unlocked, string locked)
    {
        // Each gate starts with the object for the opposite outcome active, so its Start must
        // switch both. With the key unset, PlayerPrefs.GetInt reads 0 and the gate stays locked.
        MonoBehaviour script = Stage.Script(gate, unlocked);
        Player.Frame(0.1f);
        Stage.Shown(Stage.Field(script, locked));
        Stage.Hidden(Stage.Field(script, unlocked));
        PlayerPrefs.SetInt(key, 1);
        try
        {
            // Stage.Script loads a new "test" scene, destroying the first gate's objects before
            // the unlocked case is built.
            script = Stage.Script(gate, locked);
            Player.Frame(0.1f);
            Stage.Shown(Stage.Field(script, unlocked));
            Stage.Hidden(Stage.Field(script, locked));
        }
        finally
        {
            // PlayerPrefs is a static store that outlives the test, so the key goes back to 0.
            PlayerPrefs.SetInt(key, 0);
        }
    }
}
