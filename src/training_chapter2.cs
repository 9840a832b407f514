/*
 * Walks the second chapter through a heatmap demo, a lens flare and live microphone playback,
 * advancing one stage on each next_feature call through a shared counter. The stages build on each
 * other: the heatmap object turned on at step 2 has its quads changed at step 3 and is destroyed
 * at step 4. The microphone started at step 7 is stopped at step 8 or by exit_to_chapter0, each
 * time before a scene load.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter2 : MonoBehaviour
{

    /// <summary>
    /// Unity serializes this field, so the starting stage comes from the scene; counts of 9 and
    /// above do nothing.
    /// </summary>
    public int counter;
    public GameObject heatmap_gameobject;
    public GameObject user_audio_button_enabled;
    public GameObject skip_button;
    public GameObject env_conference_room;
    public GameObject env_conference_room_grey;
    public GameObject button_next;
    public GameObject button_next_chapter;
    public GameObject chapter_desc;
    public GameObject heatmap_desc;
    public GameObject flare_desc;
    public GameObject audio_feedback_desc;
    public GameObject lens_flare_trigger;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Steps by press count: 1 heatmap text, 2 heatmap on, 3 freeze quads on grey room, 4
    /// lens-flare text, 5 flare, 6 microphone text with skip, 7 live microphone playback with the
    /// next-chapter button, 8 chapter 3.
    /// </summary>
    public virtual void next_feature()
    {
        counter++;
        if (counter == 1)
        {
            chapter_desc.SetActive(false);
            heatmap_desc.SetActive(true);
        }
        else
        {
            if (counter == 2)
            {
                heatmap_gameobject.SetActive(true);
                heatmap_desc.SetActive(false);
            }
            else
            {
                if (counter == 3)
                {
                    // Expects active objects named Quad1 to Quad65; Find returns null for a
                    // missing or inactive one, and the chained GetComponent then throws and stops
                    // the loop partway. Each quad is looked up twice, once to enable its Renderer
                    // and once to destroy its heatmap component, which Unity removes at the end of
                    // the frame.
                    for (int i = 1; i <= 65; i++)
                    {
                        var quad_name = "Quad" + i;
                        GameObject.Find(quad_name).GetComponent<Renderer>().enabled = true;
                        UnityEngine.Object.Destroy(GameObject.Find(quad_name).GetComponent<heatmap>());
                    }

                    // The grey room replaces the coloured one while the quads are shown, and step
                    // 4 swaps them back.
                    env_conference_room.SetActive(false);
                    env_conference_room_grey.SetActive(true);
                }
                else
                {
                    if (counter == 4)
                    {
                        // heatmap_gameobject is destroyed here, so no later step can use it.
                        UnityEngine.Object.Destroy(heatmap_gameobject);
                        flare_desc.SetActive(true);
                        env_conference_room.SetActive(true);
                        env_conference_room_grey.SetActive(false);
                    }
                    else
                    {
                        if (counter == 5)
                        {
                            flare_desc.SetActive(false);
                            // The flare appears when its trigger object is activated, and step 6
                            // deactivates it again.
                            lens_flare_trigger.SetActive(true);
                        }
                        else
                        {
                            if (counter == 6)
                            {
                                lens_flare_trigger.SetActive(false);
                                audio_feedback_desc.SetActive(true);
                                // skip_button is turned on here and off again at step 7, before
                                // recording starts, so skip_audio_feedback loads chapter 3 without
                                // calling Microphone.End.
                                skip_button.SetActive(true);
                            }
                            else
                            {
                                if (counter == 7)
                                {
                                    skip_button.SetActive(false);
                                    audio_feedback_desc.SetActive(false);
                                    AudioSource user_source = user_audio_button_enabled.GetComponent<AudioSource>();
                                    // null selects the default device. true makes the 100-second,
                                    // 44100 Hz clip loop, so recording wraps around instead of
                                    // stopping after 100 seconds, and playing that same clip gives
                                    // the live playback.
                                    user_source.clip = Microphone.Start(null, true, 100, 44100);
                                    // Busy-waits on the main thread until the first sample
                                    // arrives, for at most a second: with no working microphone
                                    // the position stays 0.
                                    float mic_wait_start = Time.realtimeSinceStartup;
                                    while (Microphone.GetPosition(null) <= 0 && Time.realtimeSinceStartup - mic_wait_start < 1)
                                    {
                                    }

                                    user_source.Play();
                                    button_next.SetActive(false);
                                    button_next_chapter.SetActive(true);
                                }
                                else
                                {
                                    if (counter == 8)
                                    {
                                        // Ends the recording begun at step 7 before leaving the
                                        // scene.
                                        Microphone.End(null);
                                        SceneManager.LoadScene("Training/training_room_chapter3");
                                    }
                                    else
                                    {
                                        if (counter == 9)
                                        {
                                        }
                                    }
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
        // Runs at whatever step the user is on, so it also runs when no recording was started.
        Microphone.End(null);
        SceneManager.LoadScene("Training/training_room_chapter0");
    }

    public virtual void skip_audio_feedback()
    {
        SceneManager.LoadScene("Training/training_room_chapter3");
    }

    public virtual void Main()
    {
    }
}
