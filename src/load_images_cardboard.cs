using UnityEngine;
using System;

[System.Serializable]
public class load_images_cardboard : MonoBehaviour {
	public UnityScript.Lang.Array url = new UnityScript.Lang.Array ();
	/// <summary>
	/// Position of the next slide. In the first pass, values 0 to 3 are the built-in slides and
	/// values from 4 on index image_array at num_trigger - 4.
	/// </summary>
	public int num_trigger;
	public string image_string0 = string.Empty;
	public string image_string1 = string.Empty;
	public string image_string2 = string.Empty;
	public string image_string3 = string.Empty;
	public string image_string4 = string.Empty;
	public string image_string5 = string.Empty;
	public string image_string6 = string.Empty;
	public string image_string7 = string.Empty;
	public string image_string8 = string.Empty;
	public int click_click;
	public UnityScript.Lang.Array image_array = new UnityScript.Lang.Array ();
	public UnityScript.Lang.Array image_test = new UnityScript.Lang.Array ();
	public int slide_toggle_round;
	public Texture2D slide_texture;

	public virtual void Start() {
		System.IO.Directory.CreateDirectory ("sdcard/PriroDor");
		string[] fileEntries = System.IO.Directory.GetFiles ("sdcard/PriroDor");
		// GetFiles lists in no set order; sorted by name, Slide1 comes first and the slides show in order.
		System.Array.Sort (fileEntries, StringComparer.Ordinal);
		int e1_index = 0;
		if (fileEntries.Length > 0) {
			// IndexOf gives -1 when "e1." is absent and a positive index when it is present,
			// because the path begins with the folder name. Only a positive value turns on the
			// sort and unpadding below.
			e1_index = fileEntries [0].IndexOf ("e1.");
		}
		for (int i = 0; i < fileEntries.Length; i++) {
			string path = fileEntries [i];
			path = path.Replace ("\\", "/");
			if (fileEntries.Length >= 10) {
				// With ten or more files, "e1." becomes "e01." and so on, so that "e10." sorts
				// after "e9." in the string sort below. For example "slide10" would otherwise sort
				// before "slide2".
				for (int j = 1; j <= 9; j++) path = path.Replace ("e" + j + ".", "e0" + j + ".");
			}
			string image_url = "file:///" + path;
			// The test uses the entry before padding, and anything ending in ".meta" gets no URL.
			string end_image_meta = fileEntries [i].Substring (fileEntries [i].Length - 5);
			if (end_image_meta != ".meta") url.Push (image_url);
		}
		// Example: with Slide1 to Slide10, padding gives e01 to e09 and e10, the sort puts e10
		// last, and the first nine are turned back into e1 to e9 so that the URLs name real files.
		// Entries from index 9 on keep their names.
		if ((fileEntries.Length >= 10 && e1_index > 0)) {
			url.Sort ();
			image_string0 = ((string)(url [0]));
			image_string1 = ((string)(url [1]));
			image_string2 = ((string)(url [2]));
			image_string3 = ((string)(url [3]));
			image_string4 = ((string)(url [4]));
			image_string5 = ((string)(url [5]));
			image_string6 = ((string)(url [6]));
			image_string7 = ((string)(url [7]));
			image_string8 = ((string)(url [8]));
			url [0] = image_string0.Replace ("e01.", "e1.");
			url [1] = image_string1.Replace ("e02.", "e2.");
			url [2] = image_string2.Replace ("e03.", "e3.");
			url [3] = image_string3.Replace ("e04.", "e4.");
			url [4] = image_string4.Replace ("e05.", "e5.");
			url [5] = image_string5.Replace ("e06.", "e6.");
			url [6] = image_string6.Replace ("e07.", "e7.");
			url [7] = image_string7.Replace ("e08.", "e8.");
			url [8] = image_string8.Replace ("e09.", "e9.");
		}
		prep_image ();
	}

	public virtual void Update() {
	}


	/// <summary>
	/// Requests are started here and not awaited; load_image later reads whatever each WWW holds at
	/// that moment.
	/// </summary>
	public virtual void prep_image() {
		for (int i = 0; i < url.length; i++) {
			WWW www = new WWW (((string)(url [i])));
			image_array.Push (www);
		}
	}


	public virtual void load_image() {
		// Only the last iteration settles the texture. For num_trigger 2 the loop sets SLIDE1,
		// then SLIDE2, and leaves SLIDE3. From 4 on, it sets the four built-ins and then loads
		// image_array[num_trigger - 4].
		if (slide_toggle_round == 0) {
			for (int i = 0; i <= num_trigger; i++) {
				if ((i == num_trigger && num_trigger >= 4)) {
					int index_section = num_trigger - 4;
					// A fresh 4x4 placeholder is created each time, because LoadImageIntoTexture
					// resizes the target texture to fit the image; the one before is destroyed.
					Destroy (slide_texture);
					slide_texture = new Texture2D (4, 4, TextureFormat.DXT1, false);
					GetComponent<Renderer> ().material.mainTexture = slide_texture;
					WWW image = ((WWW)(image_array [index_section]));
					image.LoadImageIntoTexture (((Texture2D)(GetComponent<Renderer> ().material.mainTexture)));
				} else {
					if (i == 0) {
						GetComponent<Renderer> ().material.mainTexture = ((Texture2D)(Resources.Load ("inRoom_pres_SLIDE1", typeof(Texture2D))));
					} else if (i == 1) {
						GetComponent<Renderer> ().material.mainTexture = ((Texture2D)(Resources.Load ("inRoom_pres_SLIDE2", typeof(Texture2D))));
					} else if (i == 2) {
						GetComponent<Renderer> ().material.mainTexture = ((Texture2D)(Resources.Load ("inRoom_pres_SLIDE3", typeof(Texture2D))));
					} else if (i == 3) {
						GetComponent<Renderer> ().material.mainTexture = ((Texture2D)(Resources.Load ("inRoom_pres_SLIDE4", typeof(Texture2D))));
					}
				}
			}
			num_trigger++;
			// Example with three images: calls with num_trigger 0 to 3 show the built-ins and 4 to
			// 6 show images 0 to 2. num_trigger then reaches 7, wraps to 0, and the second pass
			// begins.
			if (num_trigger == ((image_array.length + 4))) {
				num_trigger = 0;
				slide_toggle_round++;
			}
		} else {
			// slide_toggle_round is only incremented from here on, so later calls stay in this
			// branch. They show image_array[num_trigger] and wrap to 0 after the last image.
			for (int i = 0; i <= num_trigger; i++) {
				if ((i == num_trigger && image_array.length != 0)) {
					Destroy (slide_texture);
					slide_texture = new Texture2D (4, 4, TextureFormat.DXT1, false);
					GetComponent<Renderer> ().material.mainTexture = slide_texture;
					WWW image = ((WWW)(image_array [num_trigger]));
					image.LoadImageIntoTexture (((Texture2D)(GetComponent<Renderer> ().material.mainTexture)));
				}
			}
			num_trigger++;
			slide_toggle_round++;
			if (num_trigger == image_array.length) num_trigger = 0;
		}
	}


	public virtual void Main() {
	}
}
