/*
 * Switches scenes after a short delay once a level is picked. Each OpenlevelN sets a to a scene
 * code from 2 to 7 and calls open_level_cursor_sound, which swaps the pointers, stamps b with the
 * current whole second and plays a sound. Update loads the matching scene once (int)Time.time
 * reaches b + 3. Closelevel cancels a pending pick, and the open_* methods load their scene at
 * once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class main_load_lvl : MonoBehaviour {
	public int nextUsage;
	public int delay;
	/// <summary>
	/// a is 1 when no level is pending; no branch in Update handles 1.
	/// </summary>
	public int a = 1;
	public int b;
	public int c;
	public GameObject pointer_rotating;
	public GameObject pointer_static;
	public float new_time;

	public virtual void Start() {
		QualitySettings.antiAliasing = 4;
		nextUsage = (int)(Time.time + delay);
		new_time = Time.time;
	}


	public virtual void Update() {
		if (a == 2) {
			delay = 3;
			// Example: a pick at Time.time 12.7 gives b = 12 and c = 15, so the scene loads on the
			// first frame at or after 15.0 s, 2.3 s later. Because of the truncation, the wait
			// falls between 2 and 3 s.
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("pres_room_2");
		}
		if (a == 3) {
			delay = 3;
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("wedding_room");
		}
		if (a == 4) {
			delay = 3;
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("interview_room_1");
		}
		if (a == 5) {
			delay = 3;
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("stats_room");
		}
		if (a == 6) {
			delay = 3;
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("Training/training_room_chapter0");
		}
		if (a == 7) {
			delay = 3;
			c = b + delay;
			nextUsage = (int)Time.time;
			if (nextUsage >= c) SceneManager.LoadScene("pres_room_1");
		}
	}


	public virtual void Openlevel() {
		a = 2;
		open_level_cursor_sound();
	}


	public virtual void Openlevel2() {
		a = 3;
		open_level_cursor_sound();
	}


	public virtual void Openlevel3() {
		a = 4;
		open_level_cursor_sound();
	}


	public virtual void Openlevel4() {
		a = 5;
		open_level_cursor_sound();
	}


	public virtual void Openlevel5() {
		a = 6;
		open_level_cursor_sound();
	}


	public virtual void Openlevel6() {
		a = 7;
		open_level_cursor_sound();
	}


	public virtual void Closelevel() {
		if (pointer_rotating) pointer_rotating.GetComponent<Renderer> ().enabled = false;
		if (pointer_static) pointer_static.GetComponent<Renderer> ().enabled = true;
		// With a back at 1, Update loads nothing; b and c return to 0.
		a = 1;
		b = 0;
		c = 0;
	}


	public virtual void open_level_cursor_sound() {
		// Unlike Closelevel, this does not check the pointers before use, so both must be
		// assigned.
		pointer_rotating.GetComponent<Renderer> ().enabled = true;
		pointer_static.GetComponent<Renderer> ().enabled = false;
		b = (int)Time.time;
		// Running Update here only computes c. nextUsage equals b at this point, so the check b >=
		// b + 3 cannot pass yet.
		Update();
		GetComponent<AudioSource> ().Play ();
	}


	public virtual void open_large_conf() {
		SceneManager.LoadScene("pres_room_2");
	}


	public virtual void open_small_meeting() {
		SceneManager.LoadScene("pres_room_1");
	}


	public virtual void open_training() {
		SceneManager.LoadScene("Training/training_room_chapter0");
	}


	public virtual void open_interview() {
		SceneManager.LoadScene("interview_room_1");
	}


	public virtual void open_awards() {
		SceneManager.LoadScene("stats_room");
	}


	public virtual void open_wedding() {
		SceneManager.LoadScene("wedding_room");
	}


	public virtual void Main() {
	}
}
