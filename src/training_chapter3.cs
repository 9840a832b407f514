/*
 * Runs the third chapter as a counter-driven sequence of text panels, an attention graph and
 * sounds. Step 5 starts the Switch coroutine, which plays the train and drill sources on a timer.
 * Step 6 destroys both sources, and the null checks in Switch let a coroutine that is still
 * running skip a source that is already gone. Step 7 plays the heartbeat and swaps in the
 * next-chapter button, and step 8 stops it and loads chapter 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter3 : MonoBehaviour
{

    /// <summary>
    /// Unity serializes this field, so the scene sets its starting value; from 0, each press
    /// advances one step, and counts from 9 up change nothing.
    /// </summary>
    public int counter;
    public GameObject chapter_desc;
    public GameObject audience_attention_text;
    public GameObject audience_attention_graph;
    public GameObject sound_dist_desc;
    public GameObject heartbeat_desc;
    public AudioSource audio_source_drill;
    public AudioSource audio_source_train;
    public AudioSource audio_source_heartbeat;
    public GameObject button_next;
    public GameObject button_next_chapter;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator Switch()
    {
        // The train starts 5 seconds after the coroutine begins and the drill 35 seconds after
        // that, 40 seconds in all, unless step 6 or a scene change comes first.
        yield return new UnityEngine.WaitForSeconds(5);
        // Unity's == reports a destroyed component as null, so this check stops a Play call on a
        // source removed at step 6.
        if (audio_source_train != null) audio_source_train.Play();
        yield return new UnityEngine.WaitForSeconds(35);
        if (audio_source_drill != null) audio_source_drill.Play();
    }

    public virtual void next_feature()
    {
        counter++;
        if (counter == 1)
        {
            chapter_desc.SetActive(false);
        }
        else
        {
            if (counter == 2)
            {
                audience_attention_text.SetActive(true);
            }
            else
            {
                if (counter == 3)
                {
                    audience_attention_text.SetActive(false);
                    audience_attention_graph.SetActive(true);
                }
                else
                {
                    if (counter == 4)
                    {
                        sound_dist_desc.SetActive(true);
                        audience_attention_graph.SetActive(false);
                    }
                    else
                    {
                        if (counter == 5)
                        {
                            sound_dist_desc.SetActive(false);
                            // The coroutine runs on this behaviour, so it ends when this object is
                            // deactivated or destroyed, for example when the scene unloads.
                            StartCoroutine_Auto(Switch());
                        }
                        else
                        {
                            if (counter == 6)
                            {
                                heartbeat_desc.SetActive(true);
                                // Destroying the components stops whatever they were playing and
                                // removes them for good.
                                UnityEngine.Object.Destroy(audio_source_train);
                                UnityEngine.Object.Destroy(audio_source_drill);
                            }
                            else
                            {
                                if (counter == 7)
                                {
                                    heartbeat_desc.SetActive(false);
                                    audio_source_heartbeat.Play();
                                    button_next.SetActive(false);
                                    button_next_chapter.SetActive(true);
                                }
                                else
                                {
                                    if (counter == 8)
                                    {
                                        audio_source_heartbeat.Stop();
                                        SceneManager.LoadScene("Training/training_room_chapter4");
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
        SceneManager.LoadScene("Training/training_room_chapter0");
    }

    public virtual void Main()
    {
    }
}
