/*
 * Fades audio_source_conf out after a wait. The coroutine started in Start waits 4 s, then sets
 * start_time and audio_trigger, and from then on Update lowers the volume each frame.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class reduce_volume_conf : MonoBehaviour {
	public int start_time;
	public AudioSource audio_source_conf;
	public int audio_trigger;

	public reduce_volume_conf() {}

	public virtual void Start() {
		StartCoroutine(decrease_volume_trigger());
	}


	public virtual void Update() {
		if (audio_trigger == 1) decrease_volume ();
	}

	public virtual IEnumerator decrease_volume_trigger() {
		yield return new WaitForSeconds(4);
		start_time = (int)Time.time;
		audio_trigger = 1;
	}


	public virtual void decrease_volume() {
		if (audio_source_conf.volume > 0.1f) {
			// Volume falls by 0.4 per second from start_time. Because start_time is truncated, a
			// trigger at 4.6 s starts at 0.76. Updates stop once the volume is 0.1 or less.
			audio_source_conf.volume = (float)((1 - ((Time.time - start_time)/2.5)));
		}
	}

	public virtual void Main() {
	}
}
