/*
 * Runs a two-step counter flow. The first next_feature call hides the description, shows
 * motiv_speakers and swaps the next button for the next-chapter button; the second loads chapter
 * 5. exit_to_chapter0 returns to the menu scene at any step.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter4 : MonoBehaviour
{

    /// <summary>
    /// The scene sets the starting value; counts of 3 and above fall into empty branches and do
    /// nothing.
    /// </summary>
    public int counter;
    public GameObject motiv_speakers;
    public GameObject chapter_desc;
    public GameObject button_next;
    public GameObject button_next_chapter;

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
            chapter_desc.SetActive(false);
            motiv_speakers.SetActive(true);
            button_next.SetActive(false);
            button_next_chapter.SetActive(true);
        }
        else
        {
            if (counter == 2)
            {
                // The scene loads in single mode and replaces this one, so this object and its
                // counter are discarded.
                SceneManager.LoadScene("Training/training_room_chapter5");
            }
            else
            {
                if (counter == 3)
                {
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

    public virtual void Main()
    {
    }
}
