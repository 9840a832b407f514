/*
 * Drives the menu scripts through Stage and the player loop, then checks what each handler leaves
 * behind. It looks at the two pointer renderers, the audio source, the scene SceneManager recorded
 * and the count of quit events. Gaze loaders are checked over timed frames and direct loaders at
 * once. The exit button is checked both on gaze time and on a click.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The gaze menu of rooms, its direct loaders and the exit button.</summary>
public class MenuTests : IDisposable
{
    /// <summary>
    /// Application.quitting is static, so each test object subscribes in its constructor and
    /// unsubscribes in Dispose. xUnit makes a fresh instance per test, so the count starts at 0.
    /// </summary>
    int quits;

    public MenuTests() => Application.quitting += Quit;
    void Quit() => quits++;
    public void Dispose() => Application.quitting -= Quit;

    static main_load_lvl Menu()
    {
        main_load_lvl menu = Stage.Script<main_load_lvl>();
        menu.gameObject.AddComponent<AudioSource>();
        // The rotating pointer starts hidden so the asserts can see a handler turn it on; the
        // frame runs Start.
        menu.pointer_rotating.GetComponent<Renderer>().enabled = false;
        Player.Frame(0.1f);
        return menu;
    }

    [Theory]
    [InlineData("Openlevel", "pres_room_2")]
    [InlineData("Openlevel2", "wedding_room")]
    [InlineData("Openlevel3", "interview_room_1")]
    [InlineData("Openlevel4", "stats_room")]
    [InlineData("Openlevel5", "Training/training_room_chapter0")]
    [InlineData("Openlevel6", "pres_room_1")]
    public void Gaze_on_a_room_spins_the_pointer_clicks_and_loads_the_room_about_3_s_later(string handler, string room)
    {
        main_load_lvl menu = Menu();
        Stage.Call(menu, handler);
        Assert.True(menu.pointer_rotating.GetComponent<Renderer>().enabled);
        Assert.False(menu.pointer_static.GetComponent<Renderer>().enabled);
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        // Nineteen frames of 0.1 s must leave the "test" scene from Stage.Script in place. Twelve
        // more, 3.1 s in all, must have loaded the room.
        Stage.Run(1.9f);
        Assert.Equal("test", Stage.Loaded);
        Stage.Run(1.2f);
        Assert.Equal(room, Stage.Loaded);
    }

    [Fact]
    public void Closelevel_before_the_wait_is_over_loads_nothing()
    {
        main_load_lvl menu = Menu();
        menu.Openlevel3();
        Stage.Run(1);
        // Closelevel comes 1 s in, so a load due near 3 s must not happen in the next 4 s.
        menu.Closelevel();
        Stage.Run(4);
        Assert.Equal("test", Stage.Loaded);
        Assert.False(menu.pointer_rotating.GetComponent<Renderer>().enabled);
        Assert.True(menu.pointer_static.GetComponent<Renderer>().enabled);
    }

    [Theory]
    [InlineData("open_large_conf", "pres_room_2")]
    [InlineData("open_small_meeting", "pres_room_1")]
    [InlineData("open_training", "Training/training_room_chapter0")]
    [InlineData("open_interview", "interview_room_1")]
    [InlineData("open_awards", "stats_room")]
    [InlineData("open_wedding", "wedding_room")]
    public void Direct_loaders_load_their_room_at_once(string handler, string room)
    {
        Stage.Call(Menu(), handler);
        Assert.Equal(room, Stage.Loaded);
    }

    static quit_app ExitButton()
    {
        quit_app button = Stage.Script<quit_app>();
        // The pointers are made by name, which is how Stage.Drawn finds them; the hover then runs
        // 0.5 s of frames.
        Stage.Make("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = false;
        Stage.Make("Gaze Pointer Cursor");
        Player.Frame(0.1f);
        button.exit_app_button_hover();
        Stage.Run(0.5f);
        return button;
    }

    [Fact]
    public void Gaze_on_exit_turns_it_red_and_quits_after_the_gaze_time_or_on_a_click()
    {
        quit_app button = ExitButton();
        Assert.Equal(Color.red, button.GetComponent<Renderer>().material.color);
        Assert.True(Stage.Drawn("Gaze Pointer Cursor Rotate"));
        Assert.Equal(0, quits);
        Stage.Run(3);
        Assert.NotEqual(0, quits);

        // ExitButton calls Stage.Script, whose "test" load destroys the first button, so the click
        // part starts from a new, freshly gazed button.
        quits = 0;
        ExitButton();
        Player.Frame(0.1f, mouse_down: true);
        Assert.Equal(1, quits);
    }

    [Fact]
    public void Leaving_exit_first_turns_it_white_and_does_not_quit()
    {
        quit_app button = ExitButton();
        button.exit_app_button_leave();
        Stage.Run(3);
        Assert.Equal(Color.white, button.GetComponent<Renderer>().material.color);
        Assert.False(Stage.Drawn("Gaze Pointer Cursor Rotate"));
        Assert.Equal(0, quits);
    }
}
