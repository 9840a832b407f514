/*
 * Shows an image fetched from url on this object's renderer. Start puts a 4x4 placeholder texture
 * on the material and waits for the download. It then swaps in the downloaded texture, or logs the
 * error and keeps the placeholder.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class logo_database : MonoBehaviour {
	public int university;
	public string url = "http://www.logo-host.example/VS_testdb1.php/?name12";

	public virtual IEnumerator Start() {
		GetComponent<Renderer> ().material.mainTexture = new Texture2D (4, 4, TextureFormat.DXT1, false);
		WWW www = new WWW (url);
		yield return www;
		print (www.texture);
		if (www.error == null) {
			Renderer renderer = GetComponent<Renderer> ();
			renderer.material.mainTexture = www.texture;
		} else Debug.Log ("WWW Error: " + www.error);
	}


	public virtual void Update() {
	}


	public virtual void warwick() {
		university = 1;
	}


	public virtual void bristol() {
		university = 2;
	}


	public virtual void Main() {
	}
}
