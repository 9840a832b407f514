/*
 * Swaps a playing video for a still image when the gaze rests on a button. exit_button_hover
 * stamps the time and sets e to 1. On a left click or after more than 2.5 s, Update shows
 * static_image with the small_front_plane_7 texture, hides video_plane, sets the audience button
 * texture to off and destroys movie_to_destroy. exit_button_leave clears e and brings back the
 * static cursor.
 */
using UnityEngine;
using System;

[System.Serializable]
public class static_video_scene_small : MonoBehaviour {
	public float reset_time_quit_app;
	public int e;
	public GameObject movie_to_destroy;
	public int static_selected_cursor;

	public static_video_scene_small() {}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (e == 1) {
			if (static_selected_cursor == 0) GameObject.Find("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = true;
			// After the threshold this block repeats on each frame while e is 1.
			// static_selected_cursor stays 1 from then on, so later hovers no longer show the
			// rotating cursor.
			if ((Input.GetMouseButtonDown(0) || (Time.time - reset_time_quit_app > 2.5f))) {
				static_selected_cursor = 1;
				GameObject.Find("static_image").GetComponent<Renderer>().enabled = true;
				GameObject.Find("video_plane").GetComponent<Renderer>().enabled = false;
				GameObject.Find("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = false;
				GameObject.Find("audience_anim_on_off").GetComponent<Renderer>().material.mainTexture = ((Texture2D)(Resources.Load("button_off", typeof(Texture2D))));
				GameObject.Find("static_image").GetComponent<Renderer>().material.mainTexture = ((Texture2D)(Resources.Load("small_front_plane_7", typeof(Texture2D))));
				Destroy(movie_to_destroy);
			}
		}
	}


	public virtual void exit_button_hover() {
		reset_time_quit_app = Time.time;
		GameObject.Find("Gaze Pointer Cursor").GetComponent<Renderer>().enabled = false;
		e = 1;
	}


	public virtual void exit_button_leave() {
		GameObject.Find("Gaze Pointer Cursor").GetComponent<Renderer>().enabled = true;
		e = 0;
		GameObject.Find("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = false;
	}


	public virtual void Main() {
	}
}
