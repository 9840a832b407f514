/*
 * Presents two speeches in turn, each with a pair of audio clips started by the play_* handlers.
 * next_feature moves from the first speech panel to the second and then to the end, stopping the
 * clips of the speech being left so no audio carries over to the next panel. Each play_* handler
 * stops the other clip of the same pair before playing, so only one clip per speech sounds at a
 * time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter6 : MonoBehaviour
{

    /// <summary>
    /// The scene sets the starting value; counts of 4 and above fall into empty branches.
    /// </summary>
    public int counter;
    public GameObject lit_text1;
    public GameObject lit_text2;
    public GameObject speech_king;
    public GameObject speech_churchill;
    public AudioSource king_audio_clip1;
    public AudioSource king_audio_clip2;
    public AudioSource churchill_audio_clip1;
    public AudioSource churchill_audio_clip2;
    public GameObject finish_course_button;
    public GameObject next_chapter_button;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void next_feature()
    {
        counter++;
        if (counter == 1)
        {
            // Both lit_text objects are hidden at step 1 and again at step 2.
            speech_king.SetActive(true);
            speech_churchill.SetActive(false);
            lit_text1.SetActive(false);
            lit_text2.SetActive(false);
        }
        else
        {
            if (counter == 2)
            {
                king_audio_clip1.Stop();
                king_audio_clip2.Stop();
                speech_king.SetActive(false);
                speech_churchill.SetActive(true);
                lit_text1.SetActive(false);
                lit_text2.SetActive(false);
            }
            else
            {
                if (counter == 3)
                {
                    churchill_audio_clip1.Stop();
                    churchill_audio_clip2.Stop();
                    speech_churchill.SetActive(false);
                    // No scene is loaded here; this step only replaces next_chapter_button with
                    // finish_course_button.
                    finish_course_button.SetActive(true);
                    next_chapter_button.SetActive(false);
                }
                else
                {
                    if (counter == 4)
                    {
                    }
                    else
                    {
                        if (counter == 5)
                        {
                        }
                        else
                        {
                            if (counter == 6)
                            {
                            }
                            else
                            {
                                if (counter == 7)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void exit_to_chapter0()
    {
        SceneManager.LoadScene("Training/training_room_chapter0");
    }

    /// <summary>
    /// Stops only king_audio_clip2, so a churchill_audio_clip source that is already playing keeps
    /// playing. Play restarts clip 1 from the beginning if it is already playing.
    /// </summary>
    public virtual void play_king1()
    {
        king_audio_clip2.Stop();
        king_audio_clip1.Play();
    }

    public virtual void play_king2()
    {
        king_audio_clip1.Stop();
        king_audio_clip2.Play();
    }

    public virtual void play_churchill1()
    {
        churchill_audio_clip2.Stop();
        churchill_audio_clip1.Play();
    }

    public virtual void play_churchill2()
    {
        churchill_audio_clip1.Stop();
        churchill_audio_clip2.Play();
    }

    public virtual void Main()
    {
    }
}
