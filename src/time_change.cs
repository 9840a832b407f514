using System;
using UnityEngine;

[System.Serializable]
public class time_change : MonoBehaviour {
	public string scene_time_string = string.Empty;
	public int scene_time_mins;
	public int scene_time_secs;
	public string mins_to_string = string.Empty;
	public string secs_to_string = string.Empty;
	public int reset_time;

	public virtual void Start() {
		reset_time_start();
	}


	public virtual void Update() {
		// Elapsed time is counted from reset_time, which is truncated to whole seconds. Minutes
		// are not capped, so 75 s shows as "01:15".
		scene_time_mins = (int)((Time.time - reset_time)/60);
		scene_time_secs = (int)((Time.time - reset_time)%60);
		mins_to_string = scene_time_mins.ToString();
		secs_to_string = scene_time_secs.ToString();
		// The "{0:00}" format pads numbers only, so it is given the two ints and 75 s displays as
		// "01:15"; secs_to_string is padded by hand.
		if (scene_time_secs < 10) secs_to_string = "0" + secs_to_string;
		scene_time_string = String.Format("{0:00}:{1:00}", scene_time_mins, scene_time_secs);
		GetComponent<TextMesh>().text = scene_time_string;
	}


	public virtual void reset_time_start() {
		reset_time = (int)Time.time;
	}


	public virtual void Main() {
	}
}
