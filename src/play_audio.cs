/*
 * Exposes one method that plays the AudioSource attached to the same GameObject; the other methods
 * are empty.
 */
using UnityEngine;
using System;

[System.Serializable]
public class play_audio : MonoBehaviour {
	public play_audio() {}

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void play_audisource() {
		GetComponent<AudioSource> ().Play ();
	}


	public virtual void Main() {
	}
}
