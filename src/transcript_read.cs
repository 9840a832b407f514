/*
 * Drives a paged reading view for three separate transcripts, each with its own canvas, four text
 * blocks, next button and page counter. Opening a transcript hides the launcher and picker objects
 * and shows block one. Each next call advances that transcript's counter and shows exactly one
 * matching block, hiding the next button once block four is reached. Closing hides the canvas,
 * shows the launcher again and zeroes the counter, so the next open starts paging from block one.
 * The three transcripts share only the launcher and picker objects, and the picker is shown again
 * only through pick_transcript_selected.
 */
using System;
using UnityEngine;

[Serializable]
public class transcript_read : MonoBehaviour
{
	public GameObject turn_transcript_on;
	public GameObject pick_transcript;

	public GameObject text_canvas_churchill;
	public GameObject text_block1_churchill;
	public GameObject text_block2_churchill;
	public GameObject text_block3_churchill;
	public GameObject text_block4_churchill;

	public GameObject next_section_button_churchill;

	public GameObject text_canvas_kennedy;
	public GameObject text_block1_kennedy;
	public GameObject text_block2_kennedy;
	public GameObject text_block3_kennedy;
	public GameObject text_block4_kennedy;

	public GameObject next_section_button_kennedy;

	public GameObject text_canvas_socrates;
	public GameObject text_block1_socrates;
	public GameObject text_block2_socrates;
	public GameObject text_block3_socrates;
	public GameObject text_block4_socrates;

	public GameObject next_section_button_socrates;

	/// <summary>
	/// Counts next presses since the last close; 0 means block one is showing and 3 means block
	/// four is showing.
	/// </summary>
	public int counter_churchill = 0;
	public int counter_kennedy = 0;
	public int counter_socrates = 0;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void transcript_section_churchill()
	{
		turn_transcript_on.SetActive(false);
		pick_transcript.SetActive(false);
		text_canvas_churchill.SetActive(true);
		text_block1_churchill.SetActive(true);
		text_block2_churchill.SetActive(false);
		text_block3_churchill.SetActive(false);
		text_block4_churchill.SetActive(false);
		next_section_button_churchill.SetActive(true);
	}

	/// <summary>
	/// The counter is incremented first and the new value is then matched. From 0, one call gives 1
	/// and shows block two. At 3 the next button is also hidden. A value above 3 matches no branch,
	/// so the blocks stay as they are.
	/// </summary>
	public virtual void next_transcript_section_churchill()
	{
		counter_churchill++;

		if (counter_churchill == 1)
		{
			text_block1_churchill.SetActive(false);
			text_block2_churchill.SetActive(true);
			text_block3_churchill.SetActive(false);
			text_block4_churchill.SetActive(false);
		}

		if (counter_churchill == 2)
		{
			text_block1_churchill.SetActive(false);
			text_block2_churchill.SetActive(false);
			text_block3_churchill.SetActive(true);
			text_block4_churchill.SetActive(false);
		}

		if (counter_churchill == 3)
		{
			text_block1_churchill.SetActive(false);
			text_block2_churchill.SetActive(false);
			text_block3_churchill.SetActive(false);
			text_block4_churchill.SetActive(true);
			next_section_button_churchill.SetActive(false);
		}
	}

	/// <summary>
	/// The blocks and the next button are left as they are; the open method resets them, and
	/// zeroing the counter keeps the next paging run aligned with block one.
	/// </summary>
	public virtual void close_transcript_churchill()
	{
		text_canvas_churchill.SetActive(false);
		turn_transcript_on.SetActive(true);
		counter_churchill = 0;
	}


	/// <summary>
	/// Same steps as the Churchill open, applied to the Kennedy objects.
	/// </summary>
	public virtual void transcript_section_kennedy()
	{
		turn_transcript_on.SetActive(false);
		pick_transcript.SetActive(false);
		text_canvas_kennedy.SetActive(true);
		text_block1_kennedy.SetActive(true);
		text_block2_kennedy.SetActive(false);
		text_block3_kennedy.SetActive(false);
		text_block4_kennedy.SetActive(false);
		next_section_button_kennedy.SetActive(true);
	}

	/// <summary>
	/// Pages the same way as the Churchill version, using counter_kennedy.
	/// </summary>
	public virtual void next_transcript_section_kennedy()
	{
		counter_kennedy++;

		if (counter_kennedy == 1)
		{
			text_block1_kennedy.SetActive(false);
			text_block2_kennedy.SetActive(true);
			text_block3_kennedy.SetActive(false);
			text_block4_kennedy.SetActive(false);
		}

		if (counter_kennedy == 2)
		{
			text_block1_kennedy.SetActive(false);
			text_block2_kennedy.SetActive(false);
			text_block3_kennedy.SetActive(true);
			text_block4_kennedy.SetActive(false);
		}

		if (counter_kennedy == 3)
		{
			text_block1_kennedy.SetActive(false);
			text_block2_kennedy.SetActive(false);
			text_block3_kennedy.SetActive(false);
			text_block4_kennedy.SetActive(true);
			next_section_button_kennedy.SetActive(false);
		}
	}

	/// <summary>
	/// Mirrors the Churchill close; pick_transcript stays hidden here.
	/// </summary>
	public virtual void close_transcript_kennedy()
	{
		text_canvas_kennedy.SetActive(false);
		turn_transcript_on.SetActive(true);
		counter_kennedy = 0;
	}

	/// <summary>
	/// Socrates counterparts of the open, next and close steps above, each with its own counter.
	/// </summary>
	public virtual void transcript_section_socrates()
	{
		turn_transcript_on.SetActive(false);
		pick_transcript.SetActive(false);
		text_canvas_socrates.SetActive(true);
		text_block1_socrates.SetActive(true);
		text_block2_socrates.SetActive(false);
		text_block3_socrates.SetActive(false);
		text_block4_socrates.SetActive(false);
		next_section_button_socrates.SetActive(true);
	}

	public virtual void next_transcript_section_socrates()
	{
		counter_socrates++;

		if (counter_socrates == 1)
		{
			text_block1_socrates.SetActive(false);
			text_block2_socrates.SetActive(true);
			text_block3_socrates.SetActive(false);
			text_block4_socrates.SetActive(false);
		}

		if (counter_socrates == 2)
		{
			text_block1_socrates.SetActive(false);
			text_block2_socrates.SetActive(false);
			text_block3_socrates.SetActive(true);
			text_block4_socrates.SetActive(false);
		}

		if (counter_socrates == 3)
		{
			text_block1_socrates.SetActive(false);
			text_block2_socrates.SetActive(false);
			text_block3_socrates.SetActive(false);
			text_block4_socrates.SetActive(true);
			next_section_button_socrates.SetActive(false);
		}
		
	}

	public virtual void close_transcript_socrates()
	{
		text_canvas_socrates.SetActive(false);
		turn_transcript_on.SetActive(true);
		counter_socrates = 0;
	}

	/// <summary>
	/// This is the only call in this class that shows the picker again after an open has hidden it.
	/// </summary>
	public virtual void pick_transcript_selected() => pick_transcript.SetActive(true);

	public virtual void Main()
	{
	}
}
