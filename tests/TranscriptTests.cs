/*
 * Drives a transcript reader for three speeches, building field and method names from each speech
 * key: picking one shows its canvas and hides the picker, each next step moves through four text
 * blocks, and closing resets it.
 */
using UnityEngine;
using Xunit;

/// <summary>The speech transcripts.</summary>
public class TranscriptTests
{
    static void AssertPage(transcript_read reader, string speech, int page)
    {
        // Only the block matching the page is expected active; for page 3, blocks 1, 2 and 4 are
        // off.
        for (int block = 1; block <= 4; block++) Assert.Equal(block == page, Stage.Field(reader, $"text_block{block}_{speech}").activeSelf);
        // The next button is expected on pages 1 to 3 and hidden on page 4.
        Assert.Equal(page < 4, Stage.Field(reader, $"next_section_button_{speech}").activeSelf);
    }

    [Theory]
    [InlineData("churchill")]
    [InlineData("kennedy")]
    [InlineData("socrates")]
    public void Each_transcript_is_picked_and_paged_from_1_to_4(string speech)
    {
        transcript_read reader = Stage.Script<transcript_read>("turn_transcript_on");
        reader.pick_transcript_selected();
        Stage.Shown(reader.pick_transcript);
        Stage.Call(reader, $"transcript_section_{speech}");
        Stage.Shown(Stage.Field(reader, $"text_canvas_{speech}"));
        Stage.Hidden(reader.turn_transcript_on, reader.pick_transcript);
        AssertPage(reader, speech, 1);
        // Three next steps run from page 1 to page 4.
        for (int page = 2; page <= 4; page++)
        {
            Stage.Call(reader, $"next_transcript_section_{speech}");
            AssertPage(reader, speech, page);
        }
    }

    [Theory]
    [InlineData("churchill")]
    [InlineData("kennedy")]
    [InlineData("socrates")]
    public void Closing_a_transcript_resets_it_so_reopening_starts_at_page_1(string speech)
    {
        transcript_read reader = Stage.Script<transcript_read>();
        Stage.Call(reader, $"transcript_section_{speech}");
        for (int page = 2; page <= 4; page++) Stage.Call(reader, $"next_transcript_section_{speech}");
        Stage.Call(reader, $"close_transcript_{speech}");
        Stage.Hidden(Stage.Field(reader, $"text_canvas_{speech}"));
        Stage.Shown(reader.turn_transcript_on);
        // Reopening must restart at page 1 rather than resume at page 4.
        Stage.Call(reader, $"transcript_section_{speech}");
        AssertPage(reader, speech, 1);
        Stage.Call(reader, $"next_transcript_section_{speech}");
        AssertPage(reader, speech, 2);
    }
}
