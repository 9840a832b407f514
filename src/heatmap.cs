using UnityEngine;
using System;

[System.Serializable]
public class heatmap : MonoBehaviour {
	public float gaze_seconds;
	public float gaze_start;
	public int e;
	public float full_heat_seconds = 10;

	public heatmap() {}

	public virtual void Start() {
	}

	/// <summary>
	/// While gazed at, adds up the seconds of gaze and draws the quad from white towards red by
	/// them, full red at full_heat_seconds. Once this component is destroyed the quad keeps its
	/// last colour.
	/// </summary>
	public virtual void Update() {
		if (e == 1) {
			gaze_seconds += Time.time - gaze_start;
			gaze_start = Time.time;
			float heat = gaze_seconds < full_heat_seconds ? gaze_seconds / full_heat_seconds : 1;
			GetComponent<Renderer>().enabled = true;
			GetComponent<Renderer>().material.color = new Color(1, 1 - heat, 1 - heat);
		}
	}


	public virtual void heatmap_quad_hover() {
		gaze_start = Time.time;
		e = 1;
	}


	public virtual void heatmap_quad_leave() {
		e = 0;
	}


	public virtual void Main() {
	}
}
