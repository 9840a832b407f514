/*
 * Pages through the fifth chapter's content one object at a time. Each next_feature call hides the
 * object shown by the previous step and shows the next one, in the order of the counter branches.
 * Step 7 hides the last page and replaces the next button with the next-chapter button, and step 8
 * loads chapter 6.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter5 : MonoBehaviour
{

    /// <summary>
    /// From the default 0, presses 1 to 8 each match one branch; any later count matches none and
    /// changes nothing.
    /// </summary>
    public int counter;
    public GameObject button_next;
    public GameObject button_next_chapter;
    public GameObject chapter_desc;
    public GameObject intro_content;
    public GameObject intro_content_desc;
    public GameObject intro_jamie;
    public GameObject end_desc;
    public GameObject end_ideas;
    public GameObject structure_practice;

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
            // Only this step hides chapter_desc. Every later step hides just the page the step
            // before it showed, so skipping or reordering branches would leave two pages visible
            // at once.
            chapter_desc.SetActive(false);
            intro_jamie.SetActive(true);
        }
        else
        {
            if (counter == 2)
            {
                intro_jamie.SetActive(false);
                intro_content_desc.SetActive(true);
            }
            else
            {
                if (counter == 3)
                {
                    intro_content_desc.SetActive(false);
                    intro_content.SetActive(true);
                }
                else
                {
                    if (counter == 4)
                    {
                        end_desc.SetActive(true);
                        intro_content.SetActive(false);
                    }
                    else
                    {
                        if (counter == 5)
                        {
                            end_ideas.SetActive(true);
                            end_desc.SetActive(false);
                        }
                        else
                        {
                            if (counter == 6)
                            {
                                structure_practice.SetActive(true);
                                end_ideas.SetActive(false);
                            }
                            else
                            {
                                if (counter == 7)
                                {
                                    structure_practice.SetActive(false);
                                    button_next.SetActive(false);
                                    button_next_chapter.SetActive(true);
                                }
                                else
                                {
                                    // Only a count of exactly 8 loads the scene, so a press at 9
                                    // or beyond does nothing while this scene is still loaded.
                                    if (counter == 8) SceneManager.LoadScene("Training/training_room_chapter6");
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
