/*
 * Drives a chapter-selection menu with six chapters. Each chapter_buttonN_fn call makes exactly
 * one of the chapter_1 to chapter_6 panels active, switches four cover renderers found by name,
 * and recolours six buttons so the chosen one is highlighted and the rest are grey. The
 * begin_chapterN methods leave the menu by loading the matching training scene, and only
 * begin_chapter1 first keeps audio_gameobject alive across the load. Start only highlights chapter
 * 1's button; the scene itself sets which panel and covers are shown at startup.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_chapter0 : MonoBehaviour
{

    /// <summary>
    /// Only begin_chapter1 uses this, keeping it with DontDestroyOnLoad; no other method here reads
    /// it.
    /// </summary>
    public GameObject audio_gameobject;
    /// <summary>
    /// All six panels must be assigned in the Inspector, because every chapter_buttonN_fn calls
    /// SetActive on each of them and an unassigned one throws on the first click.
    /// </summary>
    public GameObject chapter_1;
    public GameObject chapter_2;
    public GameObject chapter_3;
    public GameObject chapter_4;
    public GameObject chapter_5;
    public GameObject chapter_6;

    /// <summary>
    /// Only recolours chapter1_button to the highlight colour (77, 184, 204). It does not activate
    /// chapter_1 or touch the covers, so the scene has to start in the chapter 1 layout for the
    /// highlight to match what is shown.
    /// </summary>
    public virtual void Start()
    {
        // GameObject.Find returns only active objects, so chapter1_button must be active when
        // Start runs; otherwise GetComponent is called on null.
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Selects chapter 1: panel 1 on, the other five off, training_cover hidden while the other
    /// three covers stay visible, button 1 in (77, 184, 204) and the rest in (230, 230, 230). Every
    /// handler writes this full set of states, so the result never depends on which chapter was
    /// shown before.
    /// </summary>
    public virtual void chapter_button1_fn()
    {
        chapter_1.SetActive(true);
        chapter_2.SetActive(false);
        chapter_3.SetActive(false);
        chapter_4.SetActive(false);
        chapter_5.SetActive(false);
        chapter_6.SetActive(false);
        // Each handler hides at most one cover: 1 hides training_cover, 2 large_conf_cover, 3
        // wedding_cover and 5 VS_HQ_cover, while 4 and 6 leave all four rendered. Only the
        // Renderer is switched, so the covers stay active and can still be found by name.
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = false;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = true;
        // Alpha 255 makes both colours fully opaque, and Start and every handler use the same
        // highlight and grey pair.
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
    }

    /// <summary>
    /// Follows the same pattern for chapter 2, which hides large_conf_cover and highlights
    /// chapter2_button.
    /// </summary>
    public virtual void chapter_button2_fn()
    {
        chapter_1.SetActive(false);
        chapter_2.SetActive(true);
        chapter_3.SetActive(false);
        chapter_4.SetActive(false);
        chapter_5.SetActive(false);
        chapter_6.SetActive(false);
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = false;
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
    }

    /// <summary>
    /// Chapter 3 hides wedding_cover and highlights chapter3_button.
    /// </summary>
    public virtual void chapter_button3_fn()
    {
        chapter_1.SetActive(false);
        chapter_2.SetActive(false);
        chapter_3.SetActive(true);
        chapter_4.SetActive(false);
        chapter_5.SetActive(false);
        chapter_6.SetActive(false);
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = false;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
    }

    /// <summary>
    /// Chapter 4 leaves all four covers rendered and highlights only chapter4_button.
    /// </summary>
    public virtual void chapter_button4_fn()
    {
        chapter_1.SetActive(false);
        chapter_2.SetActive(false);
        chapter_3.SetActive(false);
        chapter_4.SetActive(true);
        chapter_5.SetActive(false);
        chapter_6.SetActive(false);
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
    }

    /// <summary>
    /// Chapter 5 hides VS_HQ_cover and highlights chapter5_button.
    /// </summary>
    public virtual void chapter_button5_fn()
    {
        chapter_1.SetActive(false);
        chapter_2.SetActive(false);
        chapter_3.SetActive(false);
        chapter_4.SetActive(false);
        chapter_5.SetActive(true);
        chapter_6.SetActive(false);
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = false;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
    }

    /// <summary>
    /// Like chapter 4, chapter 6 leaves every cover rendered; only the panel and the button
    /// highlight change.
    /// </summary>
    public virtual void chapter_button6_fn()
    {
        chapter_1.SetActive(false);
        chapter_2.SetActive(false);
        chapter_3.SetActive(false);
        chapter_4.SetActive(false);
        chapter_5.SetActive(false);
        chapter_6.SetActive(true);
        GameObject.Find("training_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("wedding_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("VS_HQ_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("large_conf_cover").GetComponent<Renderer>().enabled = true;
        GameObject.Find("chapter1_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter2_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter3_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter4_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter5_button").GetComponent<Image>().color = new Color32(230, 230, 230, 255);
        GameObject.Find("chapter6_button").GetComponent<Image>().color = new Color32(77, 184, 204, 255);
    }

    public virtual void begin_chapter1()
    {
        // DontDestroyOnLoad lets audio_gameobject outlive the menu scene, so it is not unloaded
        // when chapter 1 replaces it. It only works on a root GameObject or on a component of one.
        UnityEngine.Object.DontDestroyOnLoad(audio_gameobject);
        // The path is resolved against the scenes listed in the build settings, and a scene
        // missing from that list fails to load.
        SceneManager.LoadScene("Training/training_room_chapter1");
    }

    public virtual void begin_chapter2()
    {
        // No DontDestroyOnLoad is called here, so for chapters 2 to 6 audio_gameobject is unloaded
        // along with the menu scene.
        SceneManager.LoadScene("Training/training_room_chapter2");
    }

    public virtual void begin_chapter3()
    {
        SceneManager.LoadScene("Training/training_room_chapter3");
    }

    public virtual void begin_chapter4()
    {
        SceneManager.LoadScene("Training/training_room_chapter4");
    }

    public virtual void begin_chapter5()
    {
        SceneManager.LoadScene("Training/training_room_chapter5");
    }

    public virtual void begin_chapter6()
    {
        SceneManager.LoadScene("Training/training_room_chapter6");
    }

    public virtual void Main()
    {
    }
}
