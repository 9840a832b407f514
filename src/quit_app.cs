/*
 * Quits the app from a gaze exit button. exit_app_button_hover records the hover start and sets e
 * to 1, Update acts while e is 1, and exit_app_button_leave clears e and restores the cursor and
 * colour.
 */
using UnityEngine;
using System;

[System.Serializable]
public class quit_app : MonoBehaviour {
	public float reset_time_quit_app;
	public int e;

	public quit_app() {}

	public virtual void Start() {
	}

	/// <summary>
	/// While hovered, quits after more than 2 seconds or on a click.
	/// </summary>
	public virtual void Update() {
		if (e == 1) {
			if ((Input.GetMouseButtonDown(0) || (Time.time - reset_time_quit_app > 2))) Application.Quit();
			// The cursor swap and red tint are repeated every frame while hovered. GameObject.Find
			// needs objects with these exact names in the scene.
			GameObject.Find("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Gaze Pointer Cursor").GetComponent<Renderer>().enabled = false;
			GetComponent<Renderer>().material.color = Color.red;
		}
	}


	public virtual void exit_app_button_hover() {
		reset_time_quit_app = Time.time;
		e = 1;
	}


	public virtual void exit_app_button_leave() {
		e = 0;
		GameObject.Find("Gaze Pointer Cursor Rotate").GetComponent<Renderer>().enabled = false;
		GameObject.Find("Gaze Pointer Cursor").GetComponent<Renderer>().enabled = true;
		GetComponent<Renderer>().material.color = Color.white;
	}


	public virtual void Main() {
	}
}
