/*
 * Sets up each presentation-room script with Stage and feeds it real input where it reads any:
 * slide files under /sdcard and a logo served over loopback HTTP. It then checks what the script's
 * renderers, audio sources, text and fields show after calls and timed frames. Time.time is shared
 * by all tests, so the timed checks measure from the script's own start or reset fields rather
 * than from zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The presentation rooms' slides, logo, sound, volume fade, video and timer.</summary>
public class RoomTests
{
    /// <summary>
    /// Writes the files under /sdcard/PriroDor, where the device's file:/// URLs point, each holding
    /// its own name (and removes them after), and returns what each load_image call shows: a built-in slide's name or the
    /// content of the file loaded.
    /// </summary>
    static List<string> ShowSlides(string[] files, int calls, List<Texture> textures = null)
    {
        // The device path is absolute, so the working directory moves to / and files are written
        // by relative path. had_sdcard lets the finally block delete the sdcard folder only when
        // this call made it.
        string working = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory("/");
        bool had_sdcard = Directory.Exists("sdcard");
        Directory.CreateDirectory("sdcard/PriroDor");
        foreach (string file in files) File.WriteAllText("sdcard/PriroDor/" + file, file);
        try
        {
            // Stage.Script loads a new "test" scene; the frame runs the script's Start before the
            // first load_image.
            load_images_cardboard slides = Stage.Script<load_images_cardboard>();
            Player.Frame(0.1f);
            List<string> shown = new List<string>();
            for (int i = 0; i < calls; i++)
            {
                slides.load_image();
                Texture2D texture = (Texture2D)slides.GetComponent<Renderer>().material.mainTexture;
                textures?.Add(texture);
                // A built-in slide comes from Resources.Load, which names the texture after its
                // path. A downloaded one has no name, so its bytes are read back instead, and they
                // hold the file's own name.
                shown.Add(texture.name ?? Encoding.UTF8.GetString(texture.GetRawTextureData()));
            }
            return shown;
        }
        finally
        {
            // This runs even when a load or assert throws, putting the filesystem and working
            // directory back for later tests.
            foreach (string file in files) File.Delete("sdcard/PriroDor/" + file);
            if (!had_sdcard) Directory.Delete("sdcard", true);
            Directory.SetCurrentDirectory(working);
        }
    }

    [Fact]
    public void Slides_show_the_four_built_ins_then_the_files_in_name_order_then_cycle_the_files()
    {
        // The files are written out of order beside a .meta file. The expected list shows them
        // sorted, the .meta skipped, and the three files repeating after the four built-ins.
        Assert.Equal(new[] {
            "inRoom_pres_SLIDE1", "inRoom_pres_SLIDE2", "inRoom_pres_SLIDE3", "inRoom_pres_SLIDE4",
            "Slide1.png", "Slide2.png", "Slide3.png", "Slide1.png", "Slide2.png", "Slide3.png" },
            ShowSlides(new[] { "Slide3.png", "Slide1.png", "Slide2.png", "Slide1.png.meta" }, 10));
    }

    [Fact]
    public void Ten_or_more_slides_still_come_in_order()
    {
        // Ordinal sorting would give Slide1, Slide10, Slide11, Slide12, Slide2, so passing shows
        // numeric order; Skip(4) drops the built-ins.
        string[] files = Enumerable.Range(1, 12).Select(i => $"Slide{i}.png").ToArray();
        Assert.Equal(files, ShowSlides(files, 16).Skip(4));
    }

    [Fact]
    public void Each_downloaded_slide_shown_frees_the_texture_of_the_one_before()
    {
        List<Texture> textures = new List<Texture>();
        ShowSlides(new[] { "Slide1.png", "Slide2.png" }, 8, textures);
        // Eight calls over two files give built-ins at 0 to 3 and downloads at 4 to 7. Those at 4,
        // 5 and 6 must compare equal to null, that is be destroyed, while the last shown and the
        // last built-in stay live.
        Assert.All(textures.Skip(4).SkipLast(1), texture => Assert.True(texture == null));
        Assert.True(textures.Last() != null && textures[3] != null);
    }

    /// <summary>Serves the logo at /logo.png on 127.0.0.1 and answers 404 for anything else.</summary>
    static string ServeLogo(byte[] logo)
    {
        // Binding port 0 lets the OS pick a free port, which the HttpListener takes once the probe
        // has stopped.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(root);
        server.Start();
        Task.Run(async () =>
        {
            // Answers at most two requests before stopping the listener.
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext context = await server.GetContextAsync();
                // Any path but /logo.png gets status 404, which the failing-URL test relies on.
                if (context.Request.Url.AbsolutePath == "/logo.png") context.Response.OutputStream.Write(logo);
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
            server.Stop();
        });
        return root;
    }

    [Fact]
    public void Logo_shows_a_blank_texture_then_the_downloaded_logo()
    {
        byte[] logo = Encoding.UTF8.GetBytes("university logo");
        logo_database board = Stage.Script<logo_database>();
        board.url = ServeLogo(logo) + "logo.png";
        Renderer renderer = board.GetComponent<Renderer>();
        // The first frame runs Start; the texture it sets before the download ends holds no data.
        Player.Frame(0.1f);
        Texture blank = renderer.material.mainTexture;
        Assert.Empty(((Texture2D)blank).GetRawTextureData());
        // Polls frames, with short sleeps for the download, until the texture object changes, for
        // up to 500 frames.
        Stage.RunUntil(() => renderer.material.mainTexture != blank);
        Assert.Equal(logo, ((Texture2D)renderer.material.mainTexture).GetRawTextureData());
        // The two selector methods set university to 1 and 2 in turn.
        board.warwick();
        Assert.Equal(1, board.university);
        board.bristol();
        Assert.Equal(2, board.university);
    }

    [Fact]
    public void A_logo_url_that_fails_keeps_the_blank_texture_and_logs_the_error()
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log writes to the console, so redirecting Console.Out captures the logged error;
        // the finally block restores it.
        Console.SetOut(log);
        try
        {
            logo_database board = Stage.Script<logo_database>();
            board.url = ServeLogo(new byte[0]) + "missing.png";
            Player.Frame(0.1f);
            Texture blank = board.GetComponent<Renderer>().material.mainTexture;
            Stage.RunUntil(() => log.ToString().Contains("WWW Error: "));
            Assert.Contains("WWW Error: ", log.ToString());
            // Assert.Same checks that the very texture object is kept, not one with equal data.
            Assert.Same(blank, board.GetComponent<Renderer>().material.mainTexture);
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void Play_audio_plays_its_source()
    {
        play_audio player = Stage.Script<play_audio>();
        // The source goes on the script's own object, since Stage.Script fills only AudioSource
        // fields.
        player.gameObject.AddComponent<AudioSource>();
        player.play_audisource();
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Conference_volume_falls_linearly_from_4_s_after_start_to_at_most_a_tenth()
    {
        reduce_volume_conf conf = Stage.Script<reduce_volume_conf>();
        // Stage.Script runs no frame, so the first of these 38 frames runs Start; the volume stays
        // full through 3.8 s.
        Stage.Run(3.8f);
        Assert.Equal(1, conf.audio_source_conf.volume);
        Stage.Run(0.8f);
        Assert.InRange(conf.audio_source_conf.volume, 0.3f, 0.85f);
        // The volume must follow 1 - elapsed / 2.5 from start_time. For example, 0.6 s past it
        // gives 1 - 0.6 / 2.5 = 0.76, inside the range above.
        Assert.Equal(1 - (Time.time - conf.start_time) / 2.5, conf.audio_source_conf.volume, 0.001);
        Stage.Run(3);
        float last = conf.audio_source_conf.volume;
        Stage.Run(1);
        // Three seconds on, the volume is at most 0.1, and the next second leaves it unchanged.
        Assert.InRange(last, 0, 0.1f);
        Assert.Equal(last, conf.audio_source_conf.volume);
    }

    static MonoBehaviour VideoButton(Type script)
    {
        // Among the script's GameObject fields only movie_to_destroy starts active. The named
        // scene objects are made active, with the still's renderer hidden so a swap can be seen.
        MonoBehaviour button = Stage.Script(script, "movie_to_destroy");
        foreach (string name in new[] { "Gaze Pointer Cursor Rotate", "Gaze Pointer Cursor", "static_image", "video_plane", "audience_anim_on_off" })
            Stage.Make(name);
        GameObject.Find("static_image").GetComponent<Renderer>().enabled = false;
        Player.Frame(0.1f);
        Stage.Call(button, "exit_button_hover");
        // One second of gaze is not enough, so static_image must still be hidden.
        Stage.Run(1);
        Assert.False(Stage.Drawn("static_image"));
        return button;
    }

    [Theory]
    [InlineData(typeof(static_video_scene_large), "large_front_plane_12", false)]
    [InlineData(typeof(static_video_scene_large), "large_front_plane_12", true)]
    [InlineData(typeof(static_video_scene_small), "small_front_plane_7", false)]
    [InlineData(typeof(static_video_scene_small), "small_front_plane_7", true)]
    public void Gaze_or_a_click_on_the_video_button_swaps_the_video_for_the_still(Type script, string still, bool click)
    {
        MonoBehaviour button = VideoButton(script);
        // Either one frame with the mouse down or two more seconds of gaze must do the swap.
        if (click) Player.Frame(0.1f, mouse_down: true);
        else Stage.Run(2);
        Assert.True(Stage.Drawn("static_image"));
        Assert.False(Stage.Drawn("video_plane"));
        Assert.Equal(still, GameObject.Find("static_image").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("button_off", GameObject.Find("audience_anim_on_off").GetComponent<Renderer>().material.mainTexture.name);
        // The field compares equal to null once its object is destroyed.
        Assert.True(Stage.Field(button, "movie_to_destroy") == null);
    }

    [Theory]
    [InlineData(typeof(static_video_scene_large))]
    [InlineData(typeof(static_video_scene_small))]
    public void Leaving_the_video_button_first_changes_nothing(Type script)
    {
        MonoBehaviour button = VideoButton(script);
        Stage.Call(button, "exit_button_leave");
        Stage.Run(3);
        Assert.False(Stage.Drawn("static_image"));
        Assert.True(Stage.Drawn("video_plane"));
        Assert.True(Stage.Drawn("Gaze Pointer Cursor"));
        Assert.True(Stage.Field(button, "movie_to_destroy") != null);
    }

    [Fact]
    public void Timer_shows_minutes_and_seconds_since_start_or_reset()
    {
        time_change timer = Stage.Script<time_change>();
        timer.gameObject.AddComponent<TextMesh>();
        Player.Frame(0.1f);
        // The frame length makes exactly 75.05 s pass since reset_time, whatever Time.time was. 75
        // s reads 01:15, and the extra 0.05 s keeps the value off a second boundary.
        Player.Frame(75.05f - (Time.time - timer.reset_time));
        Assert.Equal("01:15", timer.GetComponent<TextMesh>().text);
        timer.reset_time_start();
        // The same sizing after reset_time_start gives 5.05 s, which must read 00:05.
        Player.Frame(5.05f - (Time.time - timer.reset_time));
        Assert.Equal("00:05", timer.GetComponent<TextMesh>().text);
    }
}
