/*
 * Steps the first training chapter forward with a press counter. The first next_feature call shows
 * both tip objects and swaps the plain next button for the next-chapter button. The second removes
 * any object named Sounds and loads chapter 2, and exit_to_chapter0 does the same cleanup before
 * returning to the menu.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter1 : MonoBehaviour
{

    /// <summary>
    /// Unity serializes this field, so the value stored in the scene is the starting point; from 0,
    /// the first press is step 1.
    /// </summary>
    public int counter;
    public GameObject tips_board;
    public GameObject tips_floating;
    public GameObject button_next;
    public GameObject button_next_chapter;
    public GameObject chapter_desc;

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
            tips_board.SetActive(true);
            tips_floating.SetActive(true);
            button_next.SetActive(false);
            button_next_chapter.SetActive(true);
            chapter_desc.SetActive(false);
        }
        else
        {
            if (counter == 2)
            {
                // Objects kept with DontDestroyOnLoad survive LoadScene, so an object named Sounds
                // is destroyed explicitly. Find is called twice: once to test for the object and
                // once to get it.
                if(GameObject.Find ("Sounds")) Destroy (GameObject.Find ("Sounds"));
                SceneManager.LoadScene("Training/training_room_chapter2");
            }
            else
            {
                // Counts 3 to 7 fall into empty branches, so further presses only raise the
                // counter.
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
        if(GameObject.Find ("Sounds")) Destroy (GameObject.Find ("Sounds"));
        SceneManager.LoadScene("Training/training_room_chapter0");
    }

    public virtual void Main()
    {
    }
}
